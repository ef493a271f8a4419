/*
 * Keeps slot 190's jackpot counters in step with the bet and the server's progressive states.
 * ParseProgressiveStates copies prize pools, win flags and multipliers into JackpotItems.
 * UpdateJackpots turns them into a target CurValue and a starting PrevValue.
 * StartJackpotsAnimations then jumps or counts each counter under the base ActionActivator.
 * Initialize, Run and BetChanged follow this order, while a JackpotWin plays the panel's win
 * animation and then resets the grand counter on its own activator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot190.Events;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190JackpotComponent : Slot137BaseJackpotComponent, IRunnerComponent,
        IListener<BetChanged>,
        IListener<Slot190Events.JackpotWin>
    {
        private readonly IFramePulse _framePulse;
        protected override string JackpotNamePattern => "jackpot_{0}";

        /// <summary>
        /// Index of the grand jackpot in JackpotItems; only a win on it resets the counter after
        /// the win animation.
        /// </summary>
        private const int GrandJackpotId = 3;
        private Slot137JackpotPanelItem GrandJackpotItem => JackpotItems[GrandJackpotId];
        /// <summary>
        /// Kept apart from the base ActionActivator, so the grand reset shift is not ended when
        /// StartJackpotsAnimations replaces the panel actions.
        /// </summary>
        private ActionActivator _grandJackpotActionActivator;
        /// <summary>
        /// Counting up is allowed only with no respins, no free spins and no STACKED_ICONS feature.
        /// </summary>
        private bool IsJackpotsCountingAllowed => 
            CurrentResponse.ReSpinCount == 0 && CurrentResponse.FreeSpins.Count == 0 && !CurrentResponse.IsFeatureExists("STACKED_ICONS");

        public Slot190JackpotComponent(IJackpotConfig jackpotConfig, IFramePulse framePulse) 
            : base(jackpotConfig)
        {
            _framePulse = framePulse;
        }

        public override void Initialize()
        {
            base.Initialize();
            _grandJackpotActionActivator = new ActionActivator(_framePulse)
                {
                    Action = new EmptyIntervalAction(0f)
                };
            // Nodes are matched to JackpotItems by list order: node i becomes item i's first win
            // animation, which Handle(JackpotWin) plays.
            var jackpotNodes = JackpotHolder.FindAllByPattern(JackpotNamePattern).Cast<ControlNode>().ToList();

            for (int i = 0; i < jackpotNodes.Count; i++)
            {
                JackpotItems[i].WinAnimations.Add(jackpotNodes[i]);
            }

            // isInit keeps the jackpots in the restart response from being flagged as new wins.
            ParseProgressiveStates(MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse, true);
            UpdateJackpots(false);
            InitializeJackpotAnimation();
            GrandJackpotItem.DoNotCount = false;
        }

        public override void Deinitialize()
        {
            _grandJackpotActionActivator?.Stop();
            base.Deinitialize();
        }

        protected override void OnActiveChanged(GameComponent pulser)
        {
            base.OnActiveChanged(pulser);
            if (_grandJackpotActionActivator != null)
            {
                // Freezes the grand counter while the pulser is inactive.
                _grandJackpotActionActivator.Pause = !pulser.Active;
            }
        }

        private void InitializeJackpotAnimation()
        {
            JackpotItems.ForEach(x =>
            {
                x.CountingLine.Initialize(x.CurValue);
            });
        }

        /// <summary>
        /// Sets each target to prize pool plus total bet times multiplier, dropping the pool for a
        /// just-won item while counting is allowed. PrevValue is chosen so the count-up spans at
        /// most JackpotCountingDelta.
        /// </summary>
        private void UpdateJackpots(bool isCountAllowed)
        {
            int countDelta = JackpotConfig.JackpotCountingDelta;
            for (int index = 0; index < JackpotItems.Count; index++)
            {
                Slot137JackpotPanelItem panelItem = JackpotItems[index];
                long totalBet = MachineEnvironment.BetManager.TotalFeatureValue;

                double mult = panelItem.Multiplier;
                double newValue = (isCountAllowed && panelItem.IsWin ? 0 : panelItem.PrizePool) + totalBet * mult;
                panelItem.CurValue = newValue;

                if (isCountAllowed && !panelItem.IsAfterWin)
                {
                    // Example: with a delta of 100, PrevValue 500 and CurValue 800, PrevValue
                    // becomes 700; a smaller rise keeps the old PrevValue.
                    if (panelItem.CurValue - panelItem.PrevValue > countDelta)
                    {
                        panelItem.PrevValue = panelItem.CurValue - countDelta;
                    } 
                }
                else
                {
                    // Without counting, or right after a win, the start is rebased: 1000 with a
                    // delta of 100 starts at 900, and 50 starts at 25.
                    double delta = panelItem.CurValue > countDelta ? countDelta : panelItem.CurValue/2;
                    panelItem.PrevValue = panelItem.CurValue - delta;
                }
            }
        }

        /// <summary>
        /// A null response, or a ProgressiveStates that is not a List, leaves every item unchanged.
        /// </summary>
        private void ParseProgressiveStates(SpinResponse spinResult, bool isInit = false)
        {
            if (spinResult == null)
            {
                return;
            }
            var progressiveStates = spinResult.ProgressiveStates as List<Slots.Common.API.Model.Machine.ProgressiveState>;
            if (progressiveStates == null)
            {
                return;
            }
            foreach (var progressiveState in progressiveStates)
            {
                int jackpotId = progressiveState.id;
                if (jackpotId < 0 || jackpotId >=JackpotItems.Count)
                {
                    continue;
                }

                var panelItem = JackpotItems[jackpotId];
                // Last spin's win becomes IsAfterWin, which sends UpdateJackpots to its rebasing
                // branch.
                panelItem.IsAfterWin = panelItem.IsWin;
                panelItem.IsWin = false;
                panelItem.PrizePool = progressiveState.coinsPrizePool;
                // A state without checkpoints is not a win; the item only takes the new prize
                // pool.
                if (progressiveState.checkpoints == null)
                {
                    continue;
                }

                panelItem.IsWin = !isInit;

                double winBase = 0;
                double mult = 1;
                for (int i = 0; i < progressiveState.checkpoints.Count; i++)
                {
                    // Unknown win types are ignored, and a repeated type keeps its last value;
                    // without a multiplier checkpoint, mult stays 1.
                    switch (progressiveState.checkpoints[i].winType)
                    {
                        case "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE":
                            mult = progressiveState.checkpoints[i].ValueAsDouble();
                            break;
                        case "COLLECT_COINS_PRIZE_POOL":
                            winBase = progressiveState.checkpoints[i].ValueAsDouble();
                            break;
                    }
                }

                panelItem.Multiplier = mult;
                // Example: total bet 500, multiplier 10 and pool prize 2000 give a WinAmount of
                // 7000.
                panelItem.WinAmount = (long)Math.Round((double)spinResult.GetTotalBet() * mult + winBase);
            }
        }

        /// <summary>
        /// A bet rise counts the panels up from the rebased start, a fall jumps them straight
        /// there, and an unchanged bet does nothing.
        /// </summary>
        public void Handle(BetChanged message)
        {
            if (LastTotalBet == message.TotalBet)
            {
                return;
            }
            UpdateJackpots(false);
            StartJackpotsAnimations(message.TotalBet < LastTotalBet);
            LastTotalBet = message.TotalBet;
        }

        public void Run(Awaiter<bool> awaiter)
        {
            ParseProgressiveStates(CurrentResponse);
            UpdateJackpots(IsJackpotsCountingAllowed);
            StartJackpotsAnimations(!IsJackpotsCountingAllowed);
        }

        private void StartJackpotsAnimations(bool doNotCount = false)
        {
            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < JackpotItems.Count; i++)
            {
                var panel = JackpotItems[i];
                double panelPrev = panel.PrevValue;
                double panelCur = panel.CurValue;

                // The start is clamped to the target, so the step count below cannot go negative.
                if (panelCur < panelPrev)
                {
                    panelPrev = panelCur;
                }

                if (doNotCount || panel.DoNotCount)
                {
                    panel.PrevValue = panel.CurValue;
                    var action = panel.CountingLine.GetShiftAction(panelCur);
                    actions.Add(action);
                }
                else
                {
                    // Example: PrevValue 900 and CurValue 903.5 give 4 steps that shift the line
                    // to 900, 901, 902 and 903.
                    int count = (int)(panelCur - panelPrev) + 1;
                    var newAction = new MultipleFactoredLazyAction(() => panel.CountingLine.GetShiftAction(panelPrev));
                    // Stores the shown value, then advances the captured panelPrev for the next
                    // step.
                    newAction.Done += () => panel.PrevValue = panelPrev++;

                    var interval = new RepeatInterval(newAction, count);
                    actions.Add(interval);
                }
            }

            // Ends any running panel animation before replacing it; nothing starts once
            // cancellation has been requested.
            if (ActionActivator != null)
            {
                ActionActivator.End();
                ActionActivator.Action = new ParallelInterval(actions);
                if (!MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                {
                    ActionActivator.Start();
                }
            }
        }

        protected override CellPropsProvider GetCellPropsProvider()
        {
            return new CellPropsProvider().WithDefaultKerning(1);
        }

        protected override LineCells GetCountingLine(CellPropsProvider cellPropsProvider, BitmapTextNode sample, ContainerNode holder)
        {
            var cells = GetCountingLineTextFields(sample, holder);
            return new HolderCenteringLineCells(
                holder.BoundingRect.Size(),
                sample.BoundingRect.Size(),
                JackpotConfig.JackpotShiftDuration,
                cells,
                cellPropsProvider);
        }

        public void Handle(Slot190Events.JackpotWin message)
        {
            // Holds the awaiter until the animation's Done releases it with the result.
            message.Awaiter.AddRef();
            Slot137JackpotPanelItem panel = JackpotItems[message.JackpotId];
            AbstractNode winAnimation = panel.WinAnimations[0];
            AbstractIntervalAction winAction = winAnimation.GetAnimation("anim");
            winAnimation.PostStateMachineEvent("anim");

            EventUtils.SubscribeFireOnceEvent(
                e => winAction.Done += e,
                e => winAction.Done -= e,
                () =>
                {
                    // The result is the displayed CurValue, rounded to a whole number by
                    // Convert.ToInt64.
                    message.Awaiter.Result = Convert.ToInt64(panel.CurValue);
                    message.Awaiter.Release();
                    if (message.JackpotId != GrandJackpotId || MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    // Example: total bet 500 and multiplier 1000 reset the grand jackpot to 500000
                    // with an empty prize pool.
                    double gj = Math.Truncate(CurrentResponse.GetTotalBet() * GrandJackpotItem.Multiplier);
                    GrandJackpotItem.WinAmount =Convert.ToInt64(gj);
                    GrandJackpotItem.PrevValue = gj;
                    GrandJackpotItem.CurValue = gj;
                    GrandJackpotItem.PrizePool = 0;

                    if (_grandJackpotActionActivator != null)
                    {
                        _grandJackpotActionActivator.End();
                        _grandJackpotActionActivator.Action = GrandJackpotItem.CountingLine.GetShiftAction(gj);
                        _grandJackpotActionActivator.Start();
                    }
                });
        }
    }
}
