/*
 * Wraps the re-spins end popup scene. It finds the back button and the two text nodes, fills the
 * win and count texts, and plays the default, show, idle and hide states by posting events to the
 * scene's state machine. A back button click only raises CloseButtonPressed; the popup does not
 * close itself, so a subscriber has to close it. The click subscription made in OnInitialize is
 * removed in Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End
{
    /// <summary>
    /// The re-spins end popup of one scene: default, show, idle and hide states, the total win, the re-spins count
    /// and a close button; its controller plays the states and closes it.
    /// </summary>
    [SlotResource("slot/popups/re_spins/end.object")]
    public class EndOfReSpinsPopup : PopupV3<Unit>
    {
        private ButtonNode _backButton;
        private AbstractTextRendererNode _totalWinText;
        private AbstractTextRendererNode _reSpinsCountText;

        /// <summary>
        /// Raised on each back button click; with no subscriber nothing happens.
        /// </summary>
        public event Action CloseButtonPressed;

        public EndOfReSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _backButton = _sceneObject.FindById<ButtonNode>("back_button");
            _totalWinText = _sceneObject.FindById<AbstractTextRendererNode>("total_win_text");
            _reSpinsCountText = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
            base.InitializeComponents();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _backButton.Clicked += OnCloseButtonPressed;
        }

        private void OnCloseButtonPressed()
        {
            CloseButtonPressed?.Invoke();
        }

        /// <summary>
        /// The text is set exactly as given, so formatting the win is up to the caller.
        /// </summary>
        public void SetWinAmountText(string winAmountText)
        {
            _totalWinText.TextRenderer.Text = winAmountText;
        }

        public void SetReSpinCount(int count)
        {
            // Written as plain integer text, e.g. 12 becomes "12".
            _reSpinsCountText.TextRenderer.Text = count.ToString();
        }

        public void Default()
        {
            // Posted without waiting for the state to finish, unlike the three task-returning
            // states below.
            _sceneObject.PostStateMachineEvent("default");
        }

        public Task ShowAsync(CancellationToken token)
        {
            // The token goes to the posted event and, through WithCancellation, to the returned
            // task as well.
            return _sceneObject.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        public Task IdleAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }

        public Task HideAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        protected override void Dispose(bool disposing)
        {
            // _backButton is still null when the popup is disposed before InitializeComponents
            // ran, so the handler is removed only when the button was found.
            if (disposing && _backButton != null)
            {
                _backButton.Clicked -= OnCloseButtonPressed;
            }

            base.Dispose(disposing);
        }
    }
}
