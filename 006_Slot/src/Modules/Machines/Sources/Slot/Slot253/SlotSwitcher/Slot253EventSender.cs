/*
 * Turns game-state and animation signals into respin Start and End messages on the event
 * aggregator. Subscribe registers this object as a listener for Slot214 AnimationFinished and
 * hooks the entry to init game and the exit from stop; Unsubscribe removes the same hooks in
 * reverse order. On init game it sends Start when the respin detector reports respins active for
 * the current reels and response pair. After stop, and after each finished animation, it checks
 * the current and previous responses for the first and last respin. All checks read the provider's
 * response pair at the moment they run.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot214;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot253.SlotSwitcher
{
    internal class Slot253EventSender : SlotComponent, IListener<Slot214Events.AnimationFinished>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IActivityReSpinDetector _respinDetector;

        public Slot253EventSender(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
                                  IGameStateMachine<SpinResponse> stateMachine, IActivityReSpinDetector respinDetector)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _respinDetector = respinDetector;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            _stateMachine.GetInitGame().Entered += OnInitGameEntered;
            _stateMachine.GetStop().Exited += OnStopExited;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().Entered -= OnInitGameEntered;
            _stateMachine.GetStop().Exited -= OnStopExited;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        private void OnStopExited()
        {
            // Start is checked before End, so a response that is both the first and the last
            // respin sends Start and then End.
            ConditionalSendRespinsStartEvent();
            ConditionalSendRespinsEndEvent();
        }

        private void OnInitGameEntered()
        {
            // Uses IsActive rather than IsFirstReSpin, so Start is sent for any response in which
            // respins are running, not only the first one.
            if (_respinDetector.IsActive(_responseProvider.Current.ViewReels, _responseProvider.Current, _responseProvider.Previous))
            {
                _eventAggregator.SendMessage(new Start());
            }
        }

        private void ConditionalSendRespinsStartEvent()
        {
            if (_respinDetector.IsFirstReSpin(_responseProvider.Current, _responseProvider.Previous))
            {
                _eventAggregator.SendMessage(new Start());
            }
        }

        private void ConditionalSendRespinsEndEvent()
        {
            if (_respinDetector.IsLastReSpin(_responseProvider.Current, _responseProvider.Previous))
            {
                _eventAggregator.SendMessage(new End());
            }
        }

        /// <summary>
        /// Runs the same checks as OnStopExited, so the respin messages are evaluated again each
        /// time a Slot214 animation finishes.
        /// </summary>
        public void Handle(Slot214Events.AnimationFinished message)
        {
            ConditionalSendRespinsStartEvent();
            ConditionalSendRespinsEndEvent();
        }
    }
}
