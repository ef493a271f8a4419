/*
 * Wraps the free-spins start popup scene object loaded from its slot resource path. It adds a text
 * field for the wild count and three animation calls: show, idle and hide. Each call posts a
 * state-machine event whose name combines the action with the colour set for the free-spin mode.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot332.Scene.Slot.Popups
{
    [SlotResource("slot/popups/free_spins/start.object")]
    public class Slot332StartFreeSpinsPopup : TriggerFreeSpinsPopupBase
    {
        /// <summary>
        /// Found in InitializeComponents by the node id total_win_text; it is null before that
        /// runs, so SetWildCountField must be called after it.
        /// </summary>
        private BitmapTextNode _wildCounter;

        public Slot332StartFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _wildCounter = _sceneObject.FindById<BitmapTextNode>("total_win_text");
        }

        public void SetWildCountField(int count)
        {
            // Formats the count with ToCommaSeparatedString before setting the text.
            _wildCounter.TextLineRenderer.Text = count.ToCommaSeparatedString();
        }

        public Task ShowByModeIdAsync(int modeId, CancellationToken token)
        {
            string state = CalculateStateByBase(modeId, "show");
            // The returned task also observes the token through WithCancellation, as do the hide
            // and idle calls.
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        public Task HideByModeIdAsync(int modeId, CancellationToken token)
        {
            string state = CalculateStateByBase(modeId, "hide");
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        public Task IdleAsync(int modeId, CancellationToken token)
        {
            string state = CalculateStateByBase(modeId, "idle");
            return _sceneObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }

        /// <summary>
        /// Builds the event name from the action, an underscore and a colour part; mode 3 with show
        /// gives show_purple_red. A mode outside 0 to 6 leaves the colour part empty, giving show_.
        /// </summary>
        private string CalculateStateByBase(int modeId, string state)
        {
            string stateField = string.Empty;
            switch (modeId)
            {
                case 0:
                    stateField = "red";
                    break;
                case 1:
                    stateField = "purple";
                    break;
                case 2:
                    stateField = "yellow";
                    break;
                case 3:
                    stateField = "purple_red";
                    break;
                case 4:
                    stateField = "red_yellow";
                    break;
                case 5:
                    stateField = "purple_yellow";
                    break;
                case 6:
                    stateField = "red_purple_yellow";
                    break;
            }
            return $"{state}_{stateField}";
        }
    }
}
