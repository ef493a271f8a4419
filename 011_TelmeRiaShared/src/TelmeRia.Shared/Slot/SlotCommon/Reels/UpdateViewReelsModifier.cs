/*
 * Writes fixed icons into view reels in place. The icon sequence is enumerated again on every
 * Modify call.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;

namespace TelmeRia.Shared.Slot.SlotCommon.Reels
{
    /// <summary>Puts the given icons onto the view reels: reels[icon.Reel][icon.Line] = icon.DrawableIndex.</summary>
    public class UpdateViewReelsModifier : IViewReelsModifier
    {
        private readonly IEnumerable<IconIndex> _icons;

        public UpdateViewReelsModifier(IEnumerable<IconIndex> icons)
        {
            _icons = icons;
        }

        public void Modify(List<List<int>> viewReels)
        {
            // Later icons for the same cell overwrite earlier ones. A reel or line outside the
            // lists throws ArgumentOutOfRangeException.
            foreach (var icon in _icons)
            {
                viewReels[icon.Reel][icon.Line] = icon.DrawableIndex;
            }
        }
    }
}
