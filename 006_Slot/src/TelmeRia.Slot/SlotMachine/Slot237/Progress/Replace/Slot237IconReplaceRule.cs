/*
 * Maps chest wild icon ids to their substitute ids, using two config lists paired by position.
 */
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Replace
{
    internal class Slot237IconReplaceRule : IIconReplaceRule
    {
        private readonly ISlot237ChestConfig _chestConfig;
        public Slot237IconReplaceRule(ISlot237ChestConfig chestConfig) => _chestConfig = chestConfig;

        public bool IsRandomWildIcon(int iconId) => _chestConfig.ChestWildIds.Contains(iconId);

        public int GetReplacedWildIcon(int iconId)
        {
            var wildIdIndex = _chestConfig.ChestWildIds.IndexOf(iconId);
            // The lists are matched by index: with ChestWildIds {20, 21} and substitutes {5, 6},
            // id 21 finds index 1 and gives 6, while id 7 gives -1 and comes back as 7.
            return wildIdIndex >= 0 ? _chestConfig.ChestWildSubstituteIds[wildIdIndex] : iconId;
        }
    }
}
