/*
 * Jackpot win popup driven by named events posted to the state machine of its root node.
 * InitializeComponents looks up the win text, the back button and an optional multiplier node by
 * id. OnInitialize then wires the button to raise CloseButtonPressed, and Dispose unhooks it.
 * Callers write the amount text, post a multiplier state, reset with Default, and await the show,
 * idle and hide transitions, each of which takes a cancellation token.
 */
using System;
using System.Threading.Tasks;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot
{
    /// <summary>
    /// The resource path contains a {0} format placeholder rather than a fixed file name.
    /// </summary>
    [DynamicSlotResource("slot/popups/jackpot/{0}.object")]
    public class JackpotPopup : PopupV3Layout<Unit>
    {
        private ControlNode _root;
        private AbstractTextRendererNode _jackpotWinTextField;
        private ButtonNode _closeButton;

        protected ControlNode MultiplierNode;
        
        public event Action CloseButtonPressed;

        public JackpotPopup(ContainerNode node) : base(node)
        {
            _root = (ControlNode) node;
        }

        protected override void InitializeComponents()
        {
            _jackpotWinTextField = _sceneObject.FindById<AbstractTextRendererNode>("total_win_text");
            _closeButton = _sceneObject.FindById<ButtonNode>("back_button");

            MultiplierNode = _sceneObject.FindById<ControlNode>("multiplier");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The back button may be absent from the scene, so it is wired only when found;
            // Dispose checks the same way before unhooking.
            if (_closeButton != null)
            {
                _closeButton.Clicked += OnCloseButtonPressed;
            }
        }

        private void OnCloseButtonPressed()
        {
            CloseButtonPressed?.Invoke();
        }

        public void SetWinAmountData(string amountText)
        {
            // If the scene has no total_win_text node, the amount is dropped without error.
            if (_jackpotWinTextField != default)
            {
                _jackpotWinTextField.TextRenderer.Text = amountText;
            }
        }

        public void SetMultiplierState(string multiplierState)
        {
            // Scenes without a multiplier node ignore this call because of the null-conditional.
            MultiplierNode?.PostStateMachineEvent(multiplierState);
        }

        public void Default()
        {
            _root.PostStateMachineEvent("default");
        }

        public Task ShowAsync(System.Threading.CancellationToken token)
        {
            // The token goes both to the state-machine post and to WithCancellation on the task it
            // returns.
            return _root.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        public Task IdleAsync(System.Threading.CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }

        public Task HideAsync(System.Threading.CancellationToken token)
        {
            return _root.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        protected override void Dispose(bool disposing)
        {
            if (_closeButton != null)
            {
                _closeButton.Clicked -= OnCloseButtonPressed;
            }

            base.Dispose(disposing);
        }
    }
}
