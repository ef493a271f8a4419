/*
 * Drives the jackpot counters through the spin cycle. Each item holds a prize pool and a bet
 * multiplier parsed from progressive states. UpdateJackpots turns these into a current value and a
 * starting value, and StartJackpotsAnimations either rolls the digits from start to current one
 * unit at a time or shifts straight to current. Initialize seeds the values from the start-game
 * response, and bet changes and bonus ends re-run the animation. Run, called at each spin stop,
 * handles the bonus blink, the free-spins panel slide and, for ordinary spins, the fresh
 * progressive values.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Ext.Utils;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using System.Linq;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot125.Jackpot
{
    internal class Slot125JackpotComponent : Slot125BaseJackpotComponent,
        IRunnerComponent,
        IListener<BetChanged>,
        IListener<StartFreeSpinsClose>,
        IListener<Core.EventArgs.FreeSpins.Recovery>,
        IListener<BonusFinished>,
        IListener<ProgressiveBonusCompleted>
    {
        private const string DefaultFreeSpinsStateId = "default_fs";
        private const string FreeSpinsSlideUpAnimationId = "fs_slide_up";
        private const string FreeSpinsSlideDownAnimationId = "fs_slide_down";

        private const string ShowBonusFreeSpinsAnimationId = "show_fs";
        private const string ShowBonusRegularAnimationId = "show_regular";

        /// <summary>
        /// Name of the checkpoint whose value becomes an item's total-bet multiplier.
        /// </summary>
        protected virtual string JackpotCheckpointName => "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE";

        public Slot125JackpotComponent(
            IList<int> jackpotProgressiveIds, 
            IJackpotConfig slotConfig, 
            IGameStateMachine<SpinResponse> stateMachine) 
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
        }
        
        public override void Initialize()
        {
            base.Initialize();

            SpinResponse spinResponse = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            ParseProgressiveStates(spinResponse, onStart: true);

            UpdateJackpots(false);
            InitializeJackpotAnimation();
        }

        public virtual void Handle(BetChanged message)
        {
            // Equal bets are ignored; a lower bet jumps straight to the new values instead of
            // counting down, while a higher bet counts up.
            if (LastTotalBet != message.TotalBet)
            {
                UpdateJackpots(false);
                StartJackpotsAnimations(message.TotalBet < LastTotalBet);
                LastTotalBet = message.TotalBet;
            }
        }

        public void Handle(StartFreeSpinsClose e)
        {
            // Free spins entered normally or through recovery both freeze the counters and record
            // the remaining free-spin count.
            OnFreeSpinsStarted(GameStateMachine.Stop.CurrentResponse.FreeSpins.Count);
        }

        public void Handle(Core.EventArgs.FreeSpins.Recovery e)
        {
            OnFreeSpinsStarted(GameStateMachine.Stop.CurrentResponse.FreeSpins.Count);
        }
        
        public virtual void Handle(BonusFinished e)
        {
            // After a bonus the counters jump when free spins remain and count up otherwise.
            StartJackpotsAnimations(GameStateMachine.Stop.CurrentResponse.FreeSpins.Count > 0);
        }

        public virtual void Handle(ProgressiveBonusCompleted message)
        {
            var startGameResponse = message.StartGame;
            // With no start-game payload there is nothing to refresh, so the current values stay
            // as they are.
            if (startGameResponse == null) return;

            var spinResult = startGameResponse.lastSpinResult.ToSpinResponse();
            ParseProgressiveStates(spinResult);
            UpdateJackpots(false);
        }

        protected override void OnFreeSpinsEnded()
        {
            JpPanelActionActivator.Action = JackpotHolder.GetAnimation("default");
            JpPanelActionActivator.Start();
            IsJackpotPanelVisible = true;

            UpdateJackpots(false);
            StartJackpotsAnimations();
        }
        
        protected virtual void ParseProgressiveStates(SpinResponse spinResult, bool onStart = false)
        {
            // A null response, or states that are not a List<ProgressiveState>, leave every item
            // untouched.
            if (!(spinResult?.ProgressiveStates is List<ProgressiveState> states))
            {
                return;
            }

            for (var i = 0; i < JackpotItems.Length; i++)
            {
                var item = JackpotItems[i];
                var state = states.FirstOrDefault(x => x.id == item.ProgressiveId);

                // Items with no state for their id keep their previous pool and multiplier; the
                // multiplier also stays when the state has no checkpoints.
                if (state == null) continue;

                item.PrizePool = state.coinsPrizePool;

                if (!state.checkpoints.IsNullOrEmpty())
                {
                    item.Multiplier = GetMultiplier(state);
                }
            }
        }

        /// <summary>
        /// Starts at 1 and takes the value of the last checkpoint whose winType matches the
        /// checkpoint name, so with no match the multiplier resets to 1.
        /// </summary>
        protected virtual double GetMultiplier(ProgressiveState state)
        {
            double multiplier = 1;
            foreach (var checkpoint in state.checkpoints)
            {
                if (checkpoint.winType == JackpotCheckpointName)
                {
                    multiplier = checkpoint.ValueAsDouble();
                }
            }

            return multiplier;
        }

        protected virtual void UpdateJackpots(bool onSpin)
        {
            // Ends any running count before the values it reads are replaced.
            ActionActivator.End();

            var delta = JackpotConfig.JackpotCountingDelta;
            for (int i = 0; i < JackpotItems.Length; i++)
            {
                var jackpotItem = JackpotItems[i];
                
                var jpMultiplier = jackpotItem.Multiplier;
                var jpPrizePool = jackpotItem.PrizePool;
                var curValue = GetJackpotValue(i, jpPrizePool, jpMultiplier);
                jackpotItem.CurValue = curValue;

                // On a spin the count keeps its old start unless the rise exceeds delta; with
                // delta 50, prev 100 and cur 400, prev becomes 350, so at most delta units are
                // counted.
                if (onSpin)
                {
                    if (jackpotItem.CurValue - jackpotItem.PrevValue > delta)
                    {
                        jackpotItem.PrevValue = jackpotItem.CurValue - delta;
                    }
                }
                else
                {
                    // Otherwise the count always starts below current: with delta 50, a current of
                    // 1000 starts at 950, while a current of 30 (not above delta) starts at 15,
                    // half of it.
                    var countPrize = jackpotItem.CurValue > delta ? delta : jackpotItem.CurValue / 2;
                    jackpotItem.PrevValue = jackpotItem.CurValue - countPrize;
                }
            }
        }

        /// <summary>
        /// Pool plus bet times multiplier: a pool of 1000, total feature value 2 and multiplier 50
        /// give 1100.
        /// </summary>
        protected virtual double GetJackpotValue(int jackpotIndex, double prizePool, double totalBetMultiplier)
        {
            return prizePool + GetBet() * totalBetMultiplier;
        }

        protected virtual double GetBet()
        {
            return MachineEnvironment.BetManager.TotalFeatureValue;
        }

        protected virtual void OnFreeSpinsStarted(int count)
        {
            // Setting start equal to current leaves the next animation nothing to count.
            JackpotItems.ForEach(x => x.PrevValue = x.CurValue);

            InitialFreeSpinsCount = count;
            
            // Posts default and then the free-spins state to the panel's state machine.
            JackpotHolder.PostStateMachineEvent("default");
            JackpotHolder.PostStateMachineEvent(DefaultFreeSpinsStateId);
            StartJackpotsAnimations(true);
        }

        private void InitializeJackpotAnimation()
        {
            JackpotItems.ForEach(x => x.CountingLine.Initialize(x.CurValue));
        }

        /// <summary>
        /// Builds one interval per item and runs them all in parallel on the count activator.
        /// </summary>
        protected virtual void StartJackpotsAnimations(bool doNotCount = false)
        {
            var intervals = new List<AbstractIntervalAction>();
            for (var i = 0; i < JackpotItems.Length; i++)
            {
                var item = JackpotItems[i];
                double from = item.PrevValue;
                double to = item.CurValue;

                // Jump mode: start catches up to current and the counter shifts straight to the
                // current value.
                if (doNotCount)
                {
                    item.PrevValue = item.CurValue;
                    var jackpotShiftAction = GetJackpotShiftAction(item.CountingLine, i, to, doNotCount);
                    intervals.Add(jackpotShiftAction);
                }
                else
                {
                    // Count mode does one shift per unit from start to current, inclusive;
                    // counting from 100 to 103 gives 4 repeats showing 100, 101, 102 and 103, and
                    // the int cast drops any fraction of the gap.
                    int iterations = (int)(to - from) + 1;
                    // The lambda reads from when it runs, and each Done records the shown value as
                    // the item's start and raises from by one, so a count interrupted midway
                    // leaves PrevValue at the last value shown.
                    var action = new MultipleFactoredLazyAction(() => GetJackpotShiftAction(item.CountingLine, i, from, doNotCount));
                    action.Done += () =>
                    {
                        var showed = from;
                        from++;
                        item.PrevValue = showed;
                    };

                    var repeat = new RepeatInterval(action, iterations);
                    intervals.Add(repeat);
                }
            }

            ActionActivator.End();
            ActionActivator.Action = new ParallelInterval(intervals);
            // When cancellation is requested the action is assigned but not started.
            if (!MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
            {
                ActionActivator.Start();
            }
        }

        protected virtual AbstractIntervalAction GetJackpotShiftAction(LineCells countingLine, int jackpotIndex, double prize, bool doNotCount)
        {
            return countingLine.GetShiftAction(prize);
        }

        protected override void OnJackpotPanelButtonClicked()
        {
            // Clicks during a running slide are ignored, so the visibility flag toggles only once
            // per slide.
            if (JpPanelActionActivator.Started) return;

            JpPanelActionActivator.Action = JackpotHolder.GetAnimation(IsJackpotPanelVisible ? FreeSpinsSlideUpAnimationId : FreeSpinsSlideDownAnimationId);
            JpPanelActionActivator.Start();
            IsJackpotPanelVisible = !IsJackpotPanelVisible;
        }

        /// <summary>
        /// Bonus and scatter spins jump the counters rather than counting.
        /// </summary>
        protected virtual bool IsNeedToStopCounters(SpinResponse current){
            return current.IsBonus || current.IsScatter;
        }

        public virtual void Run(Awaiter<bool> awaiter)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;    
            var isFreeSpins = FreeSpinDetector.IsActive(null, current, previous);
            
            // The awaiter gets a reference here and is released once, when the blink animation
            // finishes, so the spin stop waits for the blink.
            if (current.IsBonus && BonusBlink != null)
            {
                awaiter.AddRef();
                if (isFreeSpins)
                {
                    // Entering free spins with the panel slid up slides it back down first.
                    if (!IsJackpotPanelVisible)
                    {
                        OnJackpotPanelButtonClicked();
                    }

                    // Records the count at bonus time so that the first free spin can be
                    // recognised below.
                    InitialFreeSpinsCount = current.FreeSpins.Count;
                }

                AbstractIntervalAction action = BonusBlink.GetAnimation(isFreeSpins
                    ? ShowBonusFreeSpinsAnimationId
                    : ShowBonusRegularAnimationId);

                EventUtils.SubscribeFireOnceEvent(
                    a => action.Done += a,
                    a => action.Done -= a,
                    awaiter.Release);

                BlinkActionActivator.Action = action;
                BlinkActionActivator.Start();
            }

            if (isFreeSpins)
            {
                // The first free spin played lowers the count by one; for example, with 10
                // recorded and 9 remaining, the record is cleared and a shown panel slides up.
                if (InitialFreeSpinsCount - current.FreeSpins.Count == 1)
                {
                    InitialFreeSpinsCount = 0;
                    if (IsJackpotPanelVisible)
                    {
                        OnJackpotPanelButtonClicked();
                    }
                }
            }
            else
            {
                // usual spin
                ParseProgressiveStates(current);
                // Ordinary spins take fresh progressive values and count from the clamped start
                // set by UpdateJackpots(true).
                UpdateJackpots(true);
                
                StartJackpotsAnimations(IsNeedToStopCounters(current));
            }
        }
    }
}
