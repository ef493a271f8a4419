/*
 * UI control that wraps a scene root; its attribute declares a per-reel scene path template with a
 * {0} placeholder.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
    [DynamicSlotResourceAttribute("slot/feature_bet/reel_{0}/scene.object")]
    public class Slot221FeatureBetReelView : UiControl
    {
        public Slot221FeatureBetReelView(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
