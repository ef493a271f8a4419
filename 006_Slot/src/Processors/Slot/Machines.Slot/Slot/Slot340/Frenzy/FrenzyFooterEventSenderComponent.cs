/*
 * Footer event sender that keeps all base subscriptions and also sends the accelerate message
 * whenever the IdleFrenzy to FrenzyBeforeMakeRequest transition fires.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Transitions;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy
{
    public class FrenzyFooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;

        private readonly FrenzyToMakeRequest _frenzyToMakeRequest;

        public FrenzyFooterEventSenderComponent(IGameStateMachine<SpinResponse> stm)
        {
            _stm = stm;
            // Looked up once at construction. Subscribe and Unsubscribe attach and detach this
            // same handler, so each Subscribe needs a matching Unsubscribe or the message is sent
            // more than once.
            _frenzyToMakeRequest = _stm.GetTransition<FrenzyToMakeRequest>("IdleFrenzy", "FrenzyBeforeMakeRequest");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _frenzyToMakeRequest.Triggered += SendAccelerateMessage;
        }

        public override void Unsubscribe()
        {
            _frenzyToMakeRequest.Triggered -= SendAccelerateMessage;

            base.Unsubscribe();
        }
    }
}
