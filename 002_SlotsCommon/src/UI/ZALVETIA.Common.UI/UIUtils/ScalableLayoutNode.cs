/*
 * Keeps a layout element's MinimumFromPreffered flag in step with the device screen shape. It sets
 * the flag on initialization and again on each display mode change, until deinitialization
 * unsubscribes from the event.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Components;
using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface
{
    public class ScalableLayoutNode : AbstractNode
    {
        private readonly BoundsLayoutElementNode _layout;

        public ScalableLayoutNode(BoundsLayoutElementNode layout) : base(layout.Game)
        {
            _layout = layout;
        }
            
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Game.GameView.DisplayModeChange += OnDisplayModeChange;
            // Applies the current mode at once, so the flag is correct before any change event
            // arrives.
            OnDisplayModeChange(Game.GameView.CurrentDisplayMode);
        }

        private void OnDisplayModeChange(Monosyne.Platform.DisplayMode displayMode)
        {

            // The passed display mode is not used; the flag is true when the device aspect ratio
            // is at least the 3:2 ratio and false below it, and Game must be a SlotsGame or the
            // cast throws.
            _layout.LayoutElement.MinimumFromPreffered =
                ((SlotsGame)Game).DeviceScreen.ScreenAspectRatio >= Slots.Common.Screen.AspectRatio.Aspect3X2.Ratio;
        }

        protected override void OnDeinitialize()
        {
            Game.GameView.DisplayModeChange -= OnDisplayModeChange;
            base.OnDeinitialize();
        }
    }
}
