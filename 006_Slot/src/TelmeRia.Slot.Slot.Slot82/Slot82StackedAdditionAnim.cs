/*
 * Stacked addition animation for slot 82. On top of the base rule, it matches icons 3 to 6 with
 * their stacked ids 13 to 16 in either direction.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.Components.Stack;

namespace TelmeRia.Slot.Slot.Slot82
{
    public class Slot82StackedAdditionAnim : StackedAdditionAnim
    {
        private readonly Dictionary<int, int> _stackedIcons = new()
        {
            { 3, 13 },
            { 4, 14 },
            { 5, 15 },
            { 6, 16 },
        };
        
        public Slot82StackedAdditionAnim(ReelEngine reelsEngine, List<int> wilds) : base(reelsEngine, wilds)
        {
        }

        protected override bool IsAnimatedIcon(int icon, int stackedIcon)
        {
            if (base.IsAnimatedIcon(icon, stackedIcon))
                return true;
            
            // When stackedIcon is a key, the mapping is forward: stackedIcon 4 matches icon 14.
            if (_stackedIcons.TryGetValue(stackedIcon, out var baseIcon))
                return icon == baseIcon;

            // When stackedIcon is a value, the mapping is reversed: stackedIcon 15 matches icon 5.
            if (_stackedIcons.ContainsValue(stackedIcon))
                return icon == _stackedIcons.FirstOrDefault(x => x.Value == stackedIcon).Key;
            
            return false;
        }
    }
}
