/*
 * Shows the re-spins count and picks the start or the last state from how many re-spins remain.
 * When the popup opens, it plays that state, raises Showed and then closes itself. SetStartState
 * and SetLastState replace the default state ids and must be called before Init, because Init
 * copies one of them into _stateId. Dispose unhooks the open handler and drops the Showed
 * subscribers.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start
{
    /// <summary>
    /// The popup that starts the re-spins: it shows the re-spins count in its start state (or in its last state when
    /// one re-spin is left), then closes itself.
    /// </summary>
    [SlotResource("slot/popups/respins/scene.object")]
    public class StartReSpinPopup : PopupV3<Unit>, IStartReSpinPopup
    {
        private const string DefaultStartStateId = "respins";
        private const string DefaultLastStateId = "last_respin";

        private AbstractTextRendererNode _reSpinsCountText;
        private string _startStateId = DefaultStartStateId;
        private string _lastStateId = DefaultLastStateId;
        /// <summary>
        /// This is the state played on open; it stays the default start state until Init chooses
        /// one.
        /// </summary>
        private string _stateId = DefaultStartStateId;

        public event Action Showed;

        public StartReSpinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _reSpinsCountText = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
            base.InitializeComponents();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            OnOpened += ShowState;
        }

        public void SetStartState(string stateId)
        {
            _startStateId = stateId;
        }

        public void SetLastState(string stateId)
        {
            _lastStateId = stateId;
        }

        public void Init(int maxReSpinAmount, long currentReSpins)
        {
            // The shown count is capped at the maximum, e.g. a maximum of 3 with 5 current
            // re-spins shows "3".
            _reSpinsCountText.TextRenderer.Text = Math.Min(currentReSpins, maxReSpinAmount).ToString();
            // One re-spin or fewer (0 included) uses the last state; two or more use the start
            // state.
            _stateId = currentReSpins <= 1 ? _lastStateId : _startStateId;
        }

        private async void ShowState()
        {
            // Waits for the posted state to finish before raising Showed and closing.
            await _sceneObject.PostStateMachineEventAsync(_stateId);
            Showed?.Invoke();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnOpened -= ShowState;
                Showed = null;
            }

            base.Dispose(disposing);
        }
    }
}
