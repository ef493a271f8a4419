/*
 * Extends the auto-spin animation so auto-spin keeps running through the IdleFrenzy state. It
 * listens for auto-spin start and end and for frenzy created and completed events. It hooks
 * IdleFrenzy's Entering and EnterActionDone events only while frenzy is active and auto-spin has
 * started. When the enter action of that state is done, it fires the next auto-spin from the
 * previous and current responses. If the state is entered with exactly one auto-spin left, it
 * stops auto-spin and unhooks instead. The _isSubscribed flag keeps the handlers from being
 * attached twice, and Dispose removes both the listener and the hooks.
 */
using Slots.Common;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Events;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy
{
    public class FrenzyAutoSpinAnimationComponent : AutoSpinAnimationComponent,
        IListener<AutoSpinEvents.End>,
        IListener<FrenzyCreatedEvent>,
        IListener<FrenzyCompletedEvent>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly BaseState _idleFrenzy;
        /// <summary>
        /// Set by the frenzy created and completed events; SubscribeFrenzy does nothing while this
        /// is false.
        /// </summary>
        private bool _inFrenzy;
        /// <summary>
        /// Tracks whether the two handlers are attached. Without it, a second SubscribeFrenzy would
        /// attach them again, and each state entry would then fire them twice.
        /// </summary>
        private bool _isSubscribed;

        public FrenzyAutoSpinAnimationComponent(
            FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);

            // SubscribeFrenzy and UnsubscribeFrenzy both return early when this is null, so the
            // component still works as plain auto-spin without the state.
            _idleFrenzy = stateMachine.GetState<BaseState>("IdleFrenzy");
        }

        public override void Handle(AutoSpinEvents.Start message)
        {
            base.Handle(message);
            
            // This hooks only if frenzy is already active. When frenzy starts later during
            // auto-spin, the FrenzyCreatedEvent handler does the hooking.
            SubscribeFrenzy();
        }

        public void Handle(AutoSpinEvents.End message)
        {
            UnsubscribeFrenzy();
        }

        public void Handle(FrenzyCreatedEvent message)
        {
            _inFrenzy = true;

            // Frenzy that starts outside auto-spin only records the flag. A later auto-spin start
            // then attaches the handlers.
            if (_slotState.IsAutospins)
            {
                SubscribeFrenzy();
            }
        }

        public void Handle(FrenzyCompletedEvent message)
        {
            _inFrenzy = false;

            UnsubscribeFrenzy();
        }

        private void SubscribeFrenzy()
        {
            if (_isSubscribed || _idleFrenzy == null || false == _inFrenzy)
            {
                return;
            }

            _idleFrenzy.Entering += OnEnteringIdleFrenzy;
            _idleFrenzy.EnterActionDone += OnEnteredIdleFrenzy;
            _isSubscribed = true;
        }

        private void UnsubscribeFrenzy()
        {
            // Do not need to check _inFrenzy
            // Frenzy may start while in free spins, so in this case subscription will be false, but unsubscribe is necessary

            if (_isSubscribed == false || _idleFrenzy == null)
            {
                return;
            }

            _isSubscribed = false;
            
            _idleFrenzy.Entering -= OnEnteringIdleFrenzy;
            _idleFrenzy.EnterActionDone -= OnEnteredIdleFrenzy;
        }

        private void OnEnteringIdleFrenzy()
        {
            // Only the last remaining auto-spin ends the run here. For example, with a counter of
            // 3 the method returns, and the EnterActionDone handler spins again.
            if (_autoSpinCounter != 1)
            {
                return;
            }

            _autoSpinCounter = 0;

            StopAutoSpin();

            // Unhooking on entry also detaches OnEnteredIdleFrenzy, so no further spin is started
            // for this entry.
            UnsubscribeFrenzy();
        }

        private void OnEnteredIdleFrenzy()
        {
            // Restarts the spin from the state's idle point using the provider's previous and
            // current responses.
            AutoSpin(_responseProvider.Previous, _responseProvider.Current);
        }

        public override void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            // Called even when frenzy is not active. The _isSubscribed check makes it a no-op if
            // nothing is attached.
            UnsubscribeFrenzy();

            base.Dispose();
        }
    }
}
