/*
 * End-of-free-spins popup view. It adds a denomination text node and its value label, and both are
 * found after base initialization. Two setters then write the remaining progress number and switch
 * the text node between two states.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End
{
    [SlotResource("slot/popups/freespins/scene.object")]
    public class Slot278FreeSpinsEndPopup : EndFreeSpinsPopupBase
    {
        private ControlNode _denominationText;
        private AbstractTextRendererNode _denominationTextValue;

        public Slot278FreeSpinsEndPopup(ContainerNode node) :
            base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The nodes are found only here, so the setters below must not be called before
            // initialization has run.
            _denominationText = _sceneObject.FindById<ControlNode>("fs_text");
            _denominationTextValue =
                _denominationText.FindById<AbstractTextRendererNode>("step_text");
        }

        public void SetProgressRemaining(int remainingValue)
        {
            _denominationTextValue.TextRenderer.Text = remainingValue.ToString();
        }

        public void SetDenominationEnabled(bool isEnabled)
        {
            // true posts "default" and false posts "bet_up" to the text node's state machine.
            var state = (isEnabled ? "default" : "bet_up");
            _denominationText.PostStateMachineEvent(state);
        }
    }
}
