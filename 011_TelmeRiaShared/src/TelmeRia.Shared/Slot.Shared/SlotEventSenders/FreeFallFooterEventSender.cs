/*
 * Footer sender for collapsing-reel play that rewires the base reel and win groups onto the
 * injected state machine. Accelerate fires on entering the request state, and no Decelerate is
 * sent. Win reports the collapsing win amount and is also published when the "RespinRecovery"
 * state is left. The base make-request and free-spin groups stay as inherited.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.ReelsEvents;
using Monosyne.Events;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    internal class FreeFallFooterEventSender : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public FreeFallFooterEventSender(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The recovery state is looked up by name, so this depends on the machine defining a
            // state called "RespinRecovery".
            _stateMachine.GetResponseState("RespinRecovery").ParamedExited += SendWinAmountMessage;
        }

        public override void Unsubscribe()
        {
            // Detaching from the recovery state goes through the injected machine, so it does not
            // depend on the base class's null check.
            base.Unsubscribe();
            _stateMachine.GetResponseState("RespinRecovery").ParamedExited -= SendWinAmountMessage;
        }

        /// <summary>
        /// Replaces the base reel wiring entirely, not calling base, so the transition-based
        /// Accelerate and the Decelerate on leaving the request are never attached.
        /// </summary>
        protected override void SubscribeReels()
        {
            _stateMachine.GetMakeRequest().Entering += MakeRequestOnEntering;
            _stateMachine.GetRegularSpin().Entering += SendStopMessage;
            _stateMachine.GetFreeSpin().Entering += SendStopMessage;
            _stateMachine.GetEndOfFreeSpins().Entering += SendStopMessage;
        }

        /// <summary>
        /// Because this override replaces the base group, the base SendWinMessage, which uses
        /// WinAmount, is never attached here.
        /// </summary>
        protected override void SubscribeWinAmount()
        {
            _stateMachine.GetFreeSpin().ParamedExited += SendWinAmountMessage;
            _stateMachine.GetRegularSpin().ParamedExited += SendWinAmountMessage;
            _stateMachine.GetStop().ParamedEntered += SendWinAmountMessage;
        }

        protected override void UnSubscribeReels()
        {
            _stateMachine.GetMakeRequest().Entering -= MakeRequestOnEntering;
            _stateMachine.GetRegularSpin().Entering -= SendStopMessage;
            _stateMachine.GetFreeSpin().Entering -= SendStopMessage;
            _stateMachine.GetEndOfFreeSpins().Entering -= SendStopMessage;
        }

        protected override void UnSubscribeWinAmount()
        {
            _stateMachine.GetFreeSpin().ParamedExited -= SendWinAmountMessage;
            _stateMachine.GetRegularSpin().ParamedExited -= SendWinAmountMessage;
            _stateMachine.GetStop().ParamedEntered -= SendWinAmountMessage;
        }

        private void SendWinAmountMessage(SpinResponse current, SpinResponse previous)
        {
            // The asynchronous send is started but not awaited, so the handler returns before
            // delivery finishes.
            MachineEnvironment.EventAggregator.SendMessageAsync(new Win(current.CollapsingWinAmount, current.FreeSpinsAmount));
        }

        private void MakeRequestOnEntering()
        {
            MachineEnvironment.EventAggregator.SendMessageAsync<Accelerate>();
        }
    }
}
