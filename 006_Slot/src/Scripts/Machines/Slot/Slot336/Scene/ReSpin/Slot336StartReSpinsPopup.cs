/*
 * Popup shown at the start of re-spins, with a text for the spin count and show and hide
 * animations picked by re-spin mode id. The text node is found in InitializeComponents, so
 * SetSpins depends on that having run first. Both animation methods build an event name from
 * "show" or "hide" plus a suffix for the mode, post it to the popup's scene object, and return a
 * task for it.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Popups
{
    public class Slot336StartReSpinsPopup : StartReSpinsPopup
    {
        private AbstractTextRendererNode _spinsText;
        
        public Slot336StartReSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void SetSpins(int value)
        {
            _spinsText.TextRenderer.Text = value.ToString();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _spinsText = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
        }

        public Task ShowByModeIdAsync(int modeId, CancellationToken token)
        {
            var state = CalculateStateByBase(modeId, "show");
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        public Task HideByModeIdAsync(int modeId, CancellationToken token)
        {
            var state = CalculateStateByBase(modeId, "hide");
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        /// <summary>
        /// Appends the suffix for modes 0 through 6; for example, mode 4 with "hide" gives
        /// "hideRedBlue". Any other id leaves the suffix empty, so only "show" or "hide" is posted.
        /// </summary>
        private string CalculateStateByBase(int modeId, string state)
        {
            var id = modeId;
            var result = string.Empty;
            
            switch (id)
            {
                case 0:
                    result = "Blue";
                    break;
                case 1:
                    result = "Green";
                    break;
                case 2:
                    result = "Red";
                    break;
                case 3:
                    result = "GreenBlue";
                    break;
                case 4:
                    result = "RedBlue";
                    break;
                case 5:
                    result = "RedGreen";
                    break;
                case 6:
                    result = "RedGreenBlue";
                    break;
            }

            return state + result;
        }
    }
}
