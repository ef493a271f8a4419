/*
 * Adds an accelerate message to the slot 292 footer sender for slot 309. The handler is tied to
 * the state machine's Idle-to-DeleteWilds conditional transition, alongside the base class's reel
 * subscriptions.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot292;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot309
{
    public class Slot309FooterEventSenderComponent : Slot292FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;

        public Slot309FooterEventSenderComponent(ISendWinMessageConditionProvider sendMessageConditionProvider, IGameStateMachine<SpinResponse> stm) : base(sendMessageConditionProvider)
        {
            _stm = stm;
        }

        protected override void SubscribeReels()
        {
            // Sends the accelerate message each time the machine leaves Idle for DeleteWilds.
            _stm.GetTransition<ConditionalTransition>("Idle", "DeleteWilds").Triggered += SendAccelerateMessage;
            base.SubscribeReels();
        }

        protected override void UnSubscribeReels()
        {
            // Removes the same handler added in SubscribeReels, so subscribe and unsubscribe must
            // be called in pairs to avoid duplicate sends.
            _stm.GetTransition<ConditionalTransition>("Idle", "DeleteWilds").Triggered -= SendAccelerateMessage;
            base.UnSubscribeReels();
        }
    }
}
