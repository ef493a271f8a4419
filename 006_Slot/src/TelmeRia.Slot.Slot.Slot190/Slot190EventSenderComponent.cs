/*
 * Runs the lock-it-link respin feature's message flow for this slot by reading the current and
 * previous spin responses and posting start, end, recovery and win messages through the event
 * aggregator. Run starts the feature when the response contains it, or starts plain respins on the
 * first respin response without it. A matching BonusFinished message ends the feature: the reward
 * is built from the lock-it-link items plus any stored bonus win, written to the response, and the
 * state machine resumes once the end awaiter completes. The fields _isFeatureActive,
 * _bonusWinAmount and _isEndCanceled carry state between handlers, so bonus-win and cancel
 * messages must arrive before the finished message that uses them. Initialize must run before any
 * handler, because every message goes through _eventAggregator.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190EventSenderComponent
        : ListenerSlotComponent, IRunnerComponent
        , IListener<SlotEvents.BonusFinished>
        , IListener<TelmeRia.Slot.Slot.Slot190.Events.Slot190Events.BonusFinished>
        , IListener<LockItLinkEvents.End>
        , IListener<SlotEvents.BonusCanceled>
    {
        private readonly string _featureType;
        private readonly int _reelCount;
        private readonly int _lineCount;
        private readonly int _inGameBonusId;
        private readonly int _maxRespinAmount;
        
        /// <summary>
        /// True from the feature start until a matching bonus finishes; it blocks a second Start
        /// and lets only an active feature be ended.
        /// </summary>
        private bool _isFeatureActive;
        /// <summary>
        /// Set by a matching BonusCanceled and passed once as isSpecial on the next End message,
        /// then cleared.
        /// </summary>
        private bool _isEndCanceled;
        /// <summary>
        /// Win reported by the Slot190 bonus, added to the lock-it-link reward and reset to zero
        /// after each End is handled.
        /// </summary>
        private double _bonusWinAmount;
        private IEventAggregator _eventAggregator;

        private bool IsFeatureExists => CurrentResponse.IsFeatureExists(_featureType);
        /// <summary>
        /// Zero or a negative count both count as no respins left.
        /// </summary>
        private bool IsRespinsOver => CurrentResponse.ReSpinCount <= 0;
        /// <summary>
        /// A null previous response, as on the first spin, counts as having no respins.
        /// </summary>
        private bool IsPreviousHasRespins => PreviousResponse != null && PreviousResponse.ReSpinCount > 0;

        public Slot190EventSenderComponent(
            string featureType, 
            int maxRespinsAmount, 
            int reelCount, 
            int lineCount,
            int inGameBonusId = 0)
        {
            _featureType = featureType;
            _maxRespinAmount = maxRespinsAmount;
            _reelCount = reelCount;
            _lineCount = lineCount;
            _inGameBonusId = inGameBonusId;
        }

        public override void Initialize()
        {
            base.Initialize();

            _eventAggregator = MachineEnvironment.EventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Recovery only concerns the first InitGame entry, so ConditionalRecovery unhooks
            // itself when it runs.
            GameStateMachine.InitGame.Entered += ConditionalRecovery;

            // The end-of-respins hook exists only when the state machine supports respins;
            // otherwise this component sends no end-of-respins messages.
            if (GameStateMachine is IRespinsStateMachine<SpinResponse> gameStateMachine)
            {
                gameStateMachine.EndOfRespins.Entered += OnReSpinsEnd;
            }
        }

        public override void Unsubscribe()
        {
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;

            if (GameStateMachine is IRespinsStateMachine<SpinResponse> gameStateMachine)
            {
                gameStateMachine.EndOfRespins.Entered -= OnReSpinsEnd;
            }

            base.Unsubscribe();
        }

        private void OnReSpinsEnd()
        {
            // Reports the respin end with the maximum respin count and a zero win, followed by the
            // separate RespinEvents.End notification.
            _eventAggregator.SendMessage(new End(new Awaiter(), _maxRespinAmount, 0, 0d));
            _eventAggregator.SendMessage<TelmeRia.Slot.Events.RespinEvents.End>();
        }

        private void ConditionalRecovery()
        {
            GameStateMachine.InitGame.Entered -= ConditionalRecovery;
            
            // A restored response that already holds the feature restarts it and marks it active.
            if (IsFeatureExists)
            {
                SendMessage(true);
            }

            // Recovery is posted only when the feature is present, the response is a bonus and
            // respins are used up.
            ConditionalSendRestoreEvent();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            CheckFeatures(awaiter);
        }

        /// <summary>
        /// The value true starts the feature and false ends it. The awaiter from Run, when one is
        /// given, gets an extra reference, so the runner waits for the Start listeners.
        /// </summary>
        private async void SendMessage(bool value, Awaiter<bool> runAwaiter = null)
        {
            _isFeatureActive = value;
            var awaiter = runAwaiter ?? new Awaiter();
            awaiter.AddRef();
            
            if (_isFeatureActive)
            {
                _eventAggregator.SendMessage(
                    new LockItLinkEvents.Start(
                        awaiter, 
                        _maxRespinAmount, 
                        CurrentResponse.ReSpinCount,
                        CurrentResponse.IsScatterTypeMinigame(),
                        IsMaxStackSize()));
            }
            else
            {
                var reward = GetReward();

                // The reward is truncated into the long WinAmount: item rewards of 120.5 plus a
                // bonus win of 30 give 150.
                CurrentResponse.WinAmount = (long)reward;
                
                var endMessage = new LockItLinkEvents.End(awaiter, reward: reward, isSpecial: _isEndCanceled);
                _isEndCanceled = false;
                // This extra reference is held while awaiting, so the state machine resumes only
                // after the End listeners complete the awaiter.
                awaiter.AddRef();

                _eventAggregator.SendMessage(endMessage);
                await awaiter.Task;
                
                GameStateMachine.Resume();
            }
        }

        private void CheckFeatures(Awaiter<bool> awaiter)
        {
            // The two checks need opposite results from IsFeatureExists, so each Run fires at most
            // one of them.
            ConditionalSendRespinFeatureEvent(awaiter);
            ConditionalSendRespinsStartEvent();
        }

        private double GetReward() => CurrentResponse.GetLockItLink().Sum(i => i.reward) + _bonusWinAmount;

        private void ConditionalSendRespinFeatureEvent(Awaiter<bool> runAwaiter = null)
        {
            if (IsFeatureExists && !_isFeatureActive)
            {
                SendMessage(true, runAwaiter);
            }
        }

        private void ConditionalSendRespinsStartEvent()
        {
            // Plain respins start only on the first respin response, for example previous
            // ReSpinCount 0, current 3 and no feature.
            if (!IsPreviousHasRespins && !IsRespinsOver && !IsFeatureExists)
            {
                _eventAggregator.SendMessage(new Start(new Awaiter(), 0, 0));
            }
        }

        private void ConditionalSendRestoreEvent()
        {
            if (IsFeatureExists
                && CurrentResponse.IsBonus 
                && IsRespinsOver)
            {
                var awaiter = new Awaiter();
                awaiter.AddRef();
               
                _eventAggregator.SendMessage(new LockItLinkEvents.BonusRecovery(awaiter));
            }
        }

        private bool IsMaxStackSize()
        {
            // True when the locked positions fill the grid, for example 15 positions on 5 reels by
            // 3 lines.
            return CurrentResponse.GetLockItLink().Sum(i => i.positions.Count) == _reelCount * _lineCount;
        }
        
        public void Handle(SlotEvents.BonusFinished message)
        {
            // Only an active feature is ended, and only by a bonus whose id matches
            // _inGameBonusId, which defaults to 0.
            if (_isFeatureActive
                && message.BonusId == _inGameBonusId)
            {
                SendMessage(false);
            }
        }
        
        public void Handle(TelmeRia.Slot.Slot.Slot190.Events.Slot190Events.BonusFinished message)
        {
            // The bonus win is stored before the generic handler runs, so GetReward includes it if
            // the feature ends.
            _bonusWinAmount = message.WinAmount;
            Handle(new SlotEvents.BonusFinished());

            // STACKED_ICONS is removed from the current response after the bonus, so later checks
            // on this response no longer find it.
            if (CurrentResponse.TryGetFeature("STACKED_ICONS", out var feature))
            {
                CurrentResponse.Features.Remove(feature);
            }
        }

        public void Handle(LockItLinkEvents.End message)
        {
            // The reward is truncated toward zero before conversion, so 150.9 becomes a win of
            // 150.
            var winAmount = System.Convert.ToInt64(System.Math.Truncate(message.Reward));
            _eventAggregator.SendMessage(new SlotEvents.Win(winAmount, 0d));
            _bonusWinAmount = 0d;
        }

        public void Handle(SlotEvents.BonusCanceled message)
        {
            // Each cancel overwrites the flag, so a cancel with a non-matching id clears a pending
            // one.
            _isEndCanceled = message.BonusId == _inGameBonusId;
        }
    }
}
