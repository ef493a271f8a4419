using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>The scene of a lock-it-link boundle of one size (width x height cells).</summary>
    [DynamicSceneResource("slot/features/lock_it_link/boundle_{width}x{height}.object")]
    public class RectLockItLinkBoundleUiControl : UiControl, IRectLockItLinkBoundle
    {
        public RectLockItLinkBoundleUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public AbstractNode BoundleRoot => this;
        public Size BoundleSize { get; set; }
    }
}
