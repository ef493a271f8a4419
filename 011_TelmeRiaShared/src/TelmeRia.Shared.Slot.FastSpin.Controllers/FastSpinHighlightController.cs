/*
 * Switches a highlight overlay on the slot scene together with the stop button's look. The overlay
 * node is found on first use, by the name the modules pass in, so the slot scene only has to exist
 * by the first Show or Default call.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.FastSpin.Controllers
{
    public class FastSpinHighlightController
    {
        protected readonly FastSpinButtonController _fastSpinButtonController;

        protected readonly Lazy<ControlNode> _highlightHolder;

        public FastSpinHighlightController(
            string highlightNodeName,
            ISlotSceneProvider sceneProvider,
            FastSpinButtonController fastSpinButtonController)
        {
            _fastSpinButtonController = fastSpinButtonController;
            // Lazy defers the FindById lookup until first access and then reuses the node it
            // found.
            _highlightHolder = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>(highlightNodeName));
        }

        public virtual void Show()
        {
            _highlightHolder.Value.PostStateMachineEvent("show");
            // Show pairs the overlay with a highlighted stop button, and Default returns both to
            // normal. Both need the button scene to be loaded already.
            _fastSpinButtonController.HighlightStopButton();
        }

        public void Default()
        {
            _highlightHolder.Value.PostStateMachineEvent("default");
            _fastSpinButtonController.UpStopButton();
        }
    }
}
