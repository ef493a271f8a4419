/*
 * Wraps the re-spins start popup scene. The count text and the start button are looked up by id,
 * the count is written as plain digits, and the states are played by posting events to the scene's
 * state machine. Pressing the start button only raises StartButtonPressed and leaves the closing
 * to whoever listens. StartReSpinsPopupWithModes adds mode-specific overloads next to the show,
 * idle and hide methods here.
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

namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start
{
    /// <summary>
    /// The re-spins start popup of one scene: default, show, idle and hide states, the re-spins count and a start button;
    /// its controller plays the states and closes it.
    /// </summary>
    [SlotResource("slot/popups/re_spins/start.object")]
    public class StartReSpinsPopup : PopupV3<Unit>
    {
        private AbstractTextRendererNode _reSpinsCountText;
        private ButtonNode _startButton;

        /// <summary>
        /// Raised once per start button click; nothing happens when no one has subscribed.
        /// </summary>
        public event Action StartButtonPressed;

        public StartReSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _reSpinsCountText = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
            _startButton = _sceneObject.FindById<ButtonNode>("start_button");
            base.InitializeComponents();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Subscribed after base.OnInitialize and removed again in Dispose.
            _startButton.Clicked += OnStartButtonPressed;
        }

        private void OnStartButtonPressed()
        {
            StartButtonPressed?.Invoke();
        }

        public void SetReSpinCount(int count)
        {
            // For example, 3 becomes "3"; a negative count keeps its minus sign.
            _reSpinsCountText.TextRenderer.Text = count.ToString();
        }

        public void Default()
        {
            // The default state is posted with no task to wait on.
            _sceneObject.PostStateMachineEvent("default");
        }

        public Task ShowAsync(CancellationToken token)
        {
            // The same token cancels both the post and the returned wait.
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
            // The null check covers disposal before InitializeComponents found the start button.
            if (disposing && _startButton != null)
            {
                _startButton.Clicked -= OnStartButtonPressed;
            }

            base.Dispose(disposing);
        }
    }
}
