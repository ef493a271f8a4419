/*
 * Footer sender that adds respin states to the reel messages. Stop is sent on entering
 * BeginRespins, Respins and EndOfRespins, and Accelerate when the Respins-to-MakeRequest
 * transition fires. All other footer wiring is inherited unchanged.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    public class ReSpinsFooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine _gameStateMachine;
        private BaseState _beginReSpins;
        private BaseState _reSpins;
        private BaseState _endOfReSpins;
        private AbstractTransition _reSpinsToMakeRequest;

        public ReSpinsFooterEventSenderComponent(IGameStateMachine gameStateMachine)
        {
            _gameStateMachine = gameStateMachine;
        }

        public override void Subscribe()
        {
            // States are resolved before base.Subscribe because base.Subscribe calls
            // SubscribeReels, which uses these fields; reversing the order would attach to null.
            _beginReSpins = _gameStateMachine.GetState<BaseState>("BeginRespins");
            _reSpins = _gameStateMachine.GetState<BaseState>("Respins");
            _endOfReSpins = _gameStateMachine.GetState<BaseState>("EndOfRespins");
            // This transition sends Accelerate in the same way as the base class's transitions
            // into the request.
            _reSpinsToMakeRequest = _gameStateMachine.GetTransition<RespinsToMakeRequest>("Respins", "MakeRequest");
            
            base.Subscribe();
        }

        protected override void SubscribeReels()
        {
            base.SubscribeReels();
            _beginReSpins.Entering += SendStopMessage;
            _reSpins.Entering += SendStopMessage;
            _endOfReSpins.Entering += SendStopMessage;
            _reSpinsToMakeRequest.Triggered += SendAccelerateMessage;
        }

        /// <summary>
        /// Relies on the fields set in Subscribe, and is reached only through the base Unsubscribe
        /// when a state machine is available.
        /// </summary>
        protected override void UnSubscribeReels()
        {
            base.UnSubscribeReels();
            _beginReSpins.Entering -= SendStopMessage;
            _reSpins.Entering -= SendStopMessage;
            _endOfReSpins.Entering -= SendStopMessage;
            _reSpinsToMakeRequest.Triggered -= SendAccelerateMessage;
        }
    }
}
