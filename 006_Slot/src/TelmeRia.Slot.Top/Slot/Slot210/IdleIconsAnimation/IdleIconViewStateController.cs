/*
 * Controls one entry in a drawable-icon list that it shares with the caller. It remembers the
 * entry at construction, swaps in a copy placed far below the view when a win touches any of its
 * cell indexes, and puts the original back on reset. Because the list is shared, a swap changes
 * what the owning node draws.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation
{
    internal class IdleIconViewStateController
    {
        /// <summary>
        /// Y position used to move a hidden icon off screen while keeping its X.
        /// </summary>
        private const int YOutOfViewPort = 3000;
        private readonly IReadOnlyList<int> _iconIndexes;

        private readonly List<IconsInfo> _drawableIcons;
        private readonly IconsInfo _originalInfo;
        private readonly int _iconIndex;

        public IdleIconViewStateController(List<IconsInfo> drawableIcons, int iconIndex, IReadOnlyList<int> iconIndexes)
        {
            _drawableIcons = drawableIcons;
            _iconIndex = iconIndex;
            _iconIndexes = iconIndexes;
            // Captured once, so ResetIcon restores the construction-time entry even after repeated
            // UpdateIcon calls.
            _originalInfo = _drawableIcons[iconIndex];
        }

        public void UpdateIcon(IReadOnlyList<int> winIndexes)
        {
            if (winIndexes.Any(i => _iconIndexes.Contains(i)))
            {
                _drawableIcons[_iconIndex] = new IconsInfo
                {
                    Position = new Vector2D(_originalInfo.Position.X, YOutOfViewPort),
                    Id = _originalInfo.Id,
                    Icon = _originalInfo.Icon,
                };
            }
        }

        public void ResetIcon()
        {
            _drawableIcons[_iconIndex] = _originalInfo;
        }
    }
}
