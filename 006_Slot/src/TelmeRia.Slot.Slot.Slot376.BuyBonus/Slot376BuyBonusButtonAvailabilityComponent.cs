/*
 * Drives the availability of the buy-bonus button for this slot, on top of the shared availability
 * component. After InitializeAsync it disables the button whenever the "Idle" state is exited. It
 * also listens on the event aggregator for Lock and Unlock events: Lock disables the button, and
 * Unlock enables it unless autospins are running. Unsubscribe detaches the Idle exit handler and
 * Dispose removes the listener, and each then delegates to the base.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusButtonAvailabilityComponent : BuyBonusButtonAvailabilityComponent, IListener<Events.Slot376BuyBonusButtonEvents.Lock>,
        IListener<Events.Slot376BuyBonusButtonEvents.Unlock>
    {
        /// <summary>
        /// Filled only by InitializeAsync, so it stays null if Unsubscribe runs before
        /// initialization; the null check there relies on that.
        /// </summary>
        private BaseState _idleState;
        private readonly IGameStateMachine _stateMachine;
        private readonly IEventAggregator _eventAggregator;
        private readonly BuyBonusButtonController _buttonController;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot376BuyBonusButtonAvailabilityComponent(BuyBonusButtonController buttonController, IGameStateMachine stateMachine, ISlotStateProvider slotStateProvider, IEventAggregator eventAggregator) 
            : base(buttonController, stateMachine, slotStateProvider)
        {
            _buttonController = buttonController;
            _stateMachine = stateMachine;
            _slotStateProvider = slotStateProvider;
            _eventAggregator = eventAggregator;
        }

        public override Task InitializeAsync(CancellationToken token)
        {
            _eventAggregator.AddListener(this);
            // The listener is registered before the state lookup, so Lock and Unlock events can
            // arrive even if GetState throws.
            _idleState = _stateMachine.GetState<BaseState>("Idle");
            _idleState.Exited += DisableButton;
            return Task.CompletedTask;
        }

        public override void Unsubscribe()
        {
            if (_idleState != null)
            {
                _idleState.Exited -= DisableButton;
            }
            
            base.Unsubscribe();
        }

        public void Handle(Events.Slot376BuyBonusButtonEvents.Unlock message)
        {
            // Unlock does not leave the button unchanged during autospins: it sets it unavailable
            // in that case.
            _buttonController.SetAvailability(!_slotStateProvider.IsAutospins);
        }

        public void Handle(Events.Slot376BuyBonusButtonEvents.Lock message)
        {
            DisableButton();
        }

        private void DisableButton()
        {
            _buttonController.SetAvailability(false);
        }

        public override void Dispose()
        {
            _eventAggregator?.RemoveListener(this);
            
            base.Dispose();
        }
    }
}
