using TelmeRia.Core.ReelsSceneObjects;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control
{
    /// <summary>One sticky icon that slot 204 draws over its reels (Slot204OverlayStickyIconComponent makes one for each).</summary>
    public interface ISlot204StickyIconControl
    {
        /// <summary>Draws the icon <paramref name="iconId"/> of the model on the overlay, at the position (from the overlay's origin).</summary>
        void Show(IconsNode overlay, IIconModel iconModel, int iconId, Vector2D position);

        /// <summary>Takes the icon off the overlay.</summary>
        void Hide();
    }
}
