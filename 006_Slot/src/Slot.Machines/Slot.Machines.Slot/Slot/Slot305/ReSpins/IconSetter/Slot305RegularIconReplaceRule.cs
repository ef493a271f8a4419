/*
 * Replaces one specific icon id with an id picked at random from a list; the icons setter uses it
 * to turn the empty icon into a regular icon.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter
{
    using System.Collections.Generic;
    using Monosyne.Ext.Utils;

    internal class Slot305RegularIconReplaceRule : ISlot305IconReplaceRule
    {
        private readonly int _fromIcon;
        private readonly IList<int> _toIcons;

        public Slot305RegularIconReplaceRule(int fromIcon, IList<int> toIcons)
        {
            _fromIcon = fromIcon;
            _toIcons = toIcons;
        }

        public bool IsReplaceableIcon(int iconId) => _fromIcon == iconId;

        /// <summary>
        /// The argument is ignored, and each call may return a different id.
        /// </summary>
        public int GetReplacedIcon(int iconId) => _toIcons.RandomElement();
    }
}
