/*
 * Marks icon id 29 as the only random wild and replaces it with a random element of MightyCashIds,
 * ignoring the id passed in.
 */
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot219.IconEnumerator
{
    internal class Slot219IconReplaceRule : IIconReplaceRule
    {
        public bool IsRandomWildIcon(int iconId)
        {
            return iconId == 29;
        }

        public int GetReplacedWildIcon(int iconId)
        {
            return RandomUtils.RandomElement(Slot178Constants.MightyCashIds);
        }
    }
}
