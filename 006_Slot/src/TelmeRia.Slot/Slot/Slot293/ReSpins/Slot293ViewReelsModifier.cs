/*
 * Replaces every cell of the given view reels, in place, with a random icon id that
 * RandomIconHelper draws using the bounds 21 and 29.
 */
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293ViewReelsModifier : IViewReelsModifier
    {
        private const int MinRandomIcon = 21;
        private const int MaxRandomIcon = 29;
        
        public void Modify(System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels)
        {
            viewReels.For((reels, reel, line) =>
            {
                reels[reel][line] = RandomIconHelper.GetRandomIcon(MinRandomIcon, MaxRandomIcon);
            });
        }
    }
}
