/*
 * Turns a fast-spin click into a chain of automatic spins. A spin click hooks SendSpinEvent onto
 * the RegularSpin-to-Idle transition and sends one spin immediately, so each later return from
 * RegularSpin to Idle sends the next spin. Each send reports the current response's win, waits for
 * the configured win-box duration when the win is positive, and then sends the footer SpinPressed
 * message. The chain stops on a stop click or on entering Bonus, Scatter, BeginFreeSpins or
 * BeginRespins. Initialized must arrive before any spin or stop click, because the transition is
 * looked up there.
 */
using System;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.Events;
using XLog;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Events;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.StagesBase;
using Monosyne.Threading;
using TelmeRia.Slot.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;

namespace TelmeRia.Shared.Slot.FastSpin.Components
{
    public class DefaultFastSpinSpinLogicComponent : SlotComponent,
        IListener<FastSpinEvents.Initialized>,
        IListener<FastSpinEvents.SpinButtonClicked>,
        IListener<FastSpinEvents.StopButtonClicked>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DefaultFastSpinSpinLogicComponent));

        private readonly Game _game;
        private readonly IStageHolder _stageHolder;
        private readonly IFastSpinConfigurationProvider _configurationProvider;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IGameStateMachine _stateMachine;

        private readonly IEventAggregator _eventAggregator;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        /// <summary>
        /// Its Triggered event is the hook that restarts spins while the chain is active.
        /// </summary>
        private AbstractTransition _regularSpinToIdle;

        private BaseState _bonus;
        private BaseState _scatter;
        private BaseState _beginFreeSpins;
        private BaseState _beginReSpins;

        public DefaultFastSpinSpinLogicComponent(
            Game game,
            IStageHolder stageHolder,
            IFastSpinConfigurationProvider configurationProvider,
            ICurrentSlotIdStorage currentSlotIdStorage,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine stateMachine,
            IEventAggregator eventAggregator,
            FastSpinDataProvider fastSpinDataProvider
        )
        {
            _game = game;
            _stageHolder = stageHolder;
            _configurationProvider = configurationProvider;
            _currentSlotIdStorage = currentSlotIdStorage;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
            _fastSpinDataProvider = fastSpinDataProvider;
            _eventAggregator.AddListener(this);
        }

        public void Handle(FastSpinEvents.Initialized message)
        {
            _regularSpinToIdle = _stateMachine.GetTransition<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle");
            InitializeStates();

            // Entering any feature state detaches the spin hook, so the chain ends when a feature
            // begins.
            _bonus.Entered += UnsubscribeSendSpinEvent;
            _scatter.Entered += UnsubscribeSendSpinEvent;
            _beginFreeSpins.Entered += UnsubscribeSendSpinEvent;

            if (_beginReSpins != null)
            {
                _beginReSpins.Entered += UnsubscribeSendSpinEvent;
            }
        }

        private void FastSpinButtonClicked()
        {
            // The transition is hooked first and the spin is then sent directly, so the first spin
            // starts now and each later one starts on the RegularSpin-to-Idle transition.
            _regularSpinToIdle.Triggered += SendSpinEvent;
            SendSpinEvent();
        }

        private async void SendSpinEvent()
        {
            // With the feature off nothing is sent, so a hook left on the transition sends no
            // spins.
            if (_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                // Sent for every response, including zero wins; only positive wins add the wait
                // below.
                _eventAggregator.SendMessage(new SlotEvents.Win(_responseProvider.Current.WinAmount, 0));

                if (_responseProvider.Current.WinAmount > 0)
                {
                    try
                    {
                        await _game.NextFrameActionPass;

                        int duration = _configurationProvider.GetFastSpinConfig(_currentSlotIdStorage.CurrentSlotId).WinBoxDisplayDuration;
                        // A non-positive duration is only logged, and the wait still runs with
                        // that value.
                        if (duration <= 0)
                        {
                            Log.Error($"{nameof(DefaultFastSpinSpinLogicComponent)} | FastSpin win box display duration is {duration}!");
                        }

                        // Cancelling the current stage ends the wait. That cancellation and any
                        // other exception are both caught, so SpinPressed below is still sent.
                        await GameTimer.Wait(duration, cancellationToken: _stageHolder.CurrentStage.StageCancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception e)
                    {
                        Log.Error($"{nameof(DefaultFastSpinSpinLogicComponent)} | FastSpin win box wait failed: {e}");
                    }
                }

                _eventAggregator.SendMessage<FooterEvents.SpinPressed>();
            }
        }

        /// <summary>
        /// Signature adapter for the transition's Triggered event.
        /// </summary>
        private void SendSpinEvent(Event e)
        {
            SendSpinEvent();
        }

        private void StopSpinButtonClicked()
        {
            UnsubscribeSendSpinEvent();
        }

        public void Handle(FastSpinEvents.SpinButtonClicked message)
        {
            FastSpinButtonClicked();
        }

        public void Handle(FastSpinEvents.StopButtonClicked message)
        {
            StopSpinButtonClicked();
        }

        private void InitializeStates()
        {
            _bonus = _stateMachine.GetState<BaseState>("Bonus");
            _scatter = _stateMachine.GetState<BaseState>("Scatter");
            _beginFreeSpins = _stateMachine.GetState<BaseState>("BeginFreeSpins");

            if (_stateMachine.HasState("BeginRespins"))
            {
                _beginReSpins = _stateMachine.GetState<BaseState>("BeginRespins");
            }
        }

        /// <summary>
        /// Called on a stop click, on entry to any feature state and on dispose.
        /// </summary>
        private void UnsubscribeSendSpinEvent()
        {
            _regularSpinToIdle.Triggered -= SendSpinEvent;
        }

        public override void Dispose()
        {
            // _beginFreeSpins is set only after Initialized, so this check tells whether the hooks
            // were ever attached.
            if (_beginFreeSpins != null)
            {
                UnsubscribeSendSpinEvent();

                _bonus.Entered -= UnsubscribeSendSpinEvent;
                _scatter.Entered -= UnsubscribeSendSpinEvent;
                _beginFreeSpins.Entered -= UnsubscribeSendSpinEvent;

                if (_beginReSpins != null)
                {
                    _beginReSpins.Entered -= UnsubscribeSendSpinEvent;
                }
            }
            _eventAggregator.RemoveListener(this);

            base.Dispose();
        }
    }
}
