/*
 * Adds respin-specific footer messages on top of the standard footer event sender by hooking
 * respin states and transitions of the game state machine. Entering respins and exiting the
 * end-of-respins state send the stop message. A respin request sends the accelerate message plus
 * the running win, leaving respins sends a win message, and finishing the end-respins-to-scatter
 * transition disables the footer. Subscribe and Unsubscribe must stay symmetric so that no handler
 * is attached twice.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Events;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.SlotEventSenders;
    using Monosyne.Events;
    using Slots.Common;
    using System;

    internal class RespinFooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public RespinFooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetReSpins().Entering += SendStopMessage;
            _stateMachine.GetRespinsToMakeRequest().Triggered += SendAccelerateMessage;
            _stateMachine.GetEndOfReSpins().Exited += EndRespinsToIdleOnTriggered;
            _stateMachine.GetReSpins().ParamedExited += SendWinMessage;
            _stateMachine.GetEndRespinsToScatter().Finished += SendDisableFooterMessage;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();

            _stateMachine.GetReSpins().Entering -= SendStopMessage;
            _stateMachine.GetRespinsToMakeRequest().Triggered -= SendAccelerateMessage;
            _stateMachine.GetEndOfReSpins().Exited -= EndRespinsToIdleOnTriggered;
            _stateMachine.GetReSpins().ParamedExited -= SendWinMessage;
            _stateMachine.GetEndRespinsToScatter().Finished -= SendDisableFooterMessage;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // When the previous response was still in respins, the footer gets the current
            // response's collapsing win and free spins amount instead of the base win message; a
            // null previous response or a previous count of 0 falls through to the base behaviour.
            if (previous != null && previous.ReSpinCount > 0)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(current.CollapsingWinAmount, current.FreeSpinsAmount), null);
                return;
            }

            base.SendWinMessage(current, previous);
        }

        protected override void SendAccelerateMessage(Event e)
        {
            base.SendAccelerateMessage(e);

            var response = _responseProvider.Current;
            // After the base accelerate message, a current response with a respin count above zero
            // also pushes its collapsing win to the footer; the response comes from the provider,
            // not from the event.
            if (response.ReSpinCount > 0)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(response.CollapsingWinAmount, response.FreeSpinsAmount), null);
            }
        }

        /// <summary>
        /// Adapts the parameterless Exited event to the stop message.
        /// </summary>
        private void EndRespinsToIdleOnTriggered()
        {
            SendStopMessage();
        }
    }
}
