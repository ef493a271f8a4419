/*
 * Drives the button controller's availability from two event sources: the Idle state's enter and
 * exit, and the slot state provider's autospin start and stop. The subscriptions are made in
 * InitializeAsync, which must run before these events matter, and are removed in Unsubscribe. Each
 * handler sets availability from scratch, so the latest event decides it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    /// <summary>
    /// Makes the buy bonus button available in Idle while no autospins run, and unavailable otherwise.
    /// </summary>
    public class BuyBonusButtonAvailabilityComponent : SlotComponent
    {
        private readonly BuyBonusButtonController _buttonController;
        private readonly IGameStateMachine _stateMachine;
        private readonly ISlotStateProvider _slotStateProvider;

        /// <summary>
        /// Non-null only between InitializeAsync and Unsubscribe. Unsubscribe uses it as the sign
        /// that the handlers are attached, so a second Unsubscribe removes nothing.
        /// </summary>
        private BaseState _idle;

        public BuyBonusButtonAvailabilityComponent(BuyBonusButtonController buttonController,
            IGameStateMachine stateMachine, ISlotStateProvider slotStateProvider)
        {
            _buttonController = buttonController;
            _stateMachine = stateMachine;
            _slotStateProvider = slotStateProvider;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            _idle = _stateMachine.GetState<BaseState>("Idle");
            _idle.Entered += OnIdleEntered;
            _idle.Exited += OnIdleExited;
            _slotStateProvider.StartAutospins += OnStartAutospins;
            _slotStateProvider.StopAutospins += OnStopAutospins;
        }

        public override void Unsubscribe()
        {
            if (_idle != null)
            {
                _idle.Entered -= OnIdleEntered;
                _idle.Exited -= OnIdleExited;
                _slotStateProvider.StartAutospins -= OnStartAutospins;
                _slotStateProvider.StopAutospins -= OnStopAutospins;
                _idle = null;
            }

            base.Unsubscribe();
        }

        private void OnIdleEntered()
        {
            // Entering Idle while autospins still run leaves the button unavailable until
            // StopAutospins re-checks the active state.
            _buttonController.SetAvailability(!_slotStateProvider.IsAutospins);
        }

        private void OnIdleExited()
        {
            _buttonController.SetAvailability(false);
        }

        private void OnStartAutospins()
        {
            _buttonController.SetAvailability(false);
        }

        private void OnStopAutospins()
        {
            // Stopping autospins outside Idle keeps the button off; it turns on only when Idle is
            // next entered.
            _buttonController.SetAvailability(_stateMachine.ActiveStateIs("Idle"));
        }
    }
}
