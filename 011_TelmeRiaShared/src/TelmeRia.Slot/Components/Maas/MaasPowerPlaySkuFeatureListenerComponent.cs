/*
 * Connects the slot's machine state to PowerPlay bet handling through the event aggregator.
 * Subscribe registers this object as a listener, hooks the idle state's Entering and Exited events
 * and the general free-spin start and stop, and sends the current idle state at once. Idle changes
 * go out as MachineIdleStateChangedEvent with the game sub-type id and SlotState.IsIdle, except
 * during autospins. Free-spin start and stop go out as their own events. Incoming init and update
 * messages pass their bets to the bet manager. A finish message turns PowerPlay off, restores the
 * last bet and announces a bet change.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Events;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.Sku
{
    public class MaasPowerPlaySkuFeatureListenerComponent : SlotComponent,
        IListener<MaasPowerPlayInitBetsEvent>,
        IListener<MaasPowerPlayUpdateBetsEvent>,
        IListener<PowerPlayFinishedEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly MaasDefaultBetManager _betManager;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public MaasPowerPlaySkuFeatureListenerComponent(IEventAggregator eventAggregator,
            MaasDefaultBetManager betManager,
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _eventAggregator = eventAggregator;
            _betManager = betManager;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // Entering and Exited share one handler, which reports IsIdle as read at that moment
            // rather than which transition fired.
            _stateMachine.GetIdle().Entering += UpdatePowerPlayAvailability;
            _stateMachine.GetIdle().Exited += UpdatePowerPlayAvailability;
            
            MachineEnvironment.SlotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            MachineEnvironment.SlotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;

            // Sends the state once on subscribe, so listeners know it without waiting for the next
            // idle transition.
            _eventAggregator.SendMessageAsync(new PowerPlayEvents.MachineIdleStateChangedEvent(
                MachineEnvironment.GameInfo.gameSubTypeId,
                MachineEnvironment.SlotState.IsIdle));
        }

        public override void Unsubscribe()
        {
            // Undoes each hook from Subscribe and calls base.Unsubscribe last, the reverse of
            // Subscribe's order.
            _eventAggregator.RemoveListener(this);
            _stateMachine.GetIdle().Entering -= UpdatePowerPlayAvailability;
            _stateMachine.GetIdle().Exited -= UpdatePowerPlayAvailability;
            
            MachineEnvironment.SlotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
            MachineEnvironment.SlotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
            base.Unsubscribe();
        }

        private void UpdatePowerPlayAvailability()
        {
            // No idle-state message is sent while autospins run.
            if (MachineEnvironment.SlotState.IsAutospins)
            {
                return;
            }
            
            _eventAggregator.SendMessageAsync(new PowerPlayEvents.MachineIdleStateChangedEvent(
                MachineEnvironment.GameInfo.gameSubTypeId,
                MachineEnvironment.SlotState.IsIdle));
        }

        private void OnStartGeneralFreeSpins(SpinResponse a)
        {
            _eventAggregator.SendMessageAsync(new PowerPlayEvents.FreeSpinStartedEvent(
                MachineEnvironment.GameInfo.gameSubTypeId));
        }

        private void OnStopGeneralFreeSpins(SpinResponse a)
        {
            _eventAggregator.SendMessageAsync(new PowerPlayEvents.FreeSpinFinishedEvent(
                MachineEnvironment.GameInfo.gameSubTypeId));
        }

        public void Handle(MaasPowerPlayInitBetsEvent message)
        {
            // Init replaces the bet set through SetPowerPlayBets, while update messages go through
            // UpdatePowerPlayBets.
            _betManager.SetPowerPlayBets(message.Bets);
        }

        public void Handle(PowerPlayFinishedEvent message)
        {
            // Order matters: the flag is cleared and the last bet restored before BetChanged is
            // sent, so listeners that read the bet see the restored one.
            _betManager.IsPowerPlayActive = false;
            _betManager.SetLastBet();
            _eventAggregator.SendMessageAsync<FeatureBetEvents.BetChanged>();
        }

        public void Handle(MaasPowerPlayUpdateBetsEvent message)
        {
            _betManager.UpdatePowerPlayBets(message.Bets);
        }
    }
}
