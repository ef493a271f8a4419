/*
 * Replaces a big icon id with the small icon id at the same position in a paired list.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter
{
    using System.Collections.Generic;

    internal class Slot305BigIconReplaceRule : ISlot305IconReplaceRule
    {
        private readonly IList<int> _bigIcons;
        private readonly IList<int> _smallIcons;

        public Slot305BigIconReplaceRule(IList<int> bigIcons, IList<int> smallIcons)
        {
            _bigIcons = bigIcons;
            _smallIcons = smallIcons;
        }

        public bool IsReplaceableIcon(int iconId) => _bigIcons.Contains(iconId);

        public int GetReplacedIcon(int iconId)
        {
            // If the two lists differ in length, the id is returned unchanged.
            if (_bigIcons.Count != _smallIcons.Count)
            {
                return iconId;
            }

            // Assumes IsReplaceableIcon returned true. Example: big [10, 11] and small [1, 2], so
            // id 11 gives index 1, which gives 2.
            var bigIconIndex = _bigIcons.IndexOf(iconId);
            return _smallIcons[bigIconIndex];
        }
    }
}
