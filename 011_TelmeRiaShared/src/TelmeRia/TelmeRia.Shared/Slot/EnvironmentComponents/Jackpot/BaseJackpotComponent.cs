/*
 * Drives a slot's jackpot panel: it reads progressive states from spin responses, keeps one panel
 * item per jackpot whose value counts up on screen, and plays the jackpot win sequence after the
 * reels stop. Bet changes, free-spin start, recovery and end, accelerate and stop-pressed events
 * arrive through the event aggregator once Subscribe has run. OnGameSceneLoaded must build
 * JackpotItems before any handler runs, since almost every method iterates them. Each value change
 * goes through UpdateJackpots, which sets the counting range, and then
 * StartJackpotPanelAnimations, which replaces the running counters. Derived classes supply entity
 * lookup, symbol animations and the win popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot
{
    internal abstract class BaseJackpotComponent : EnvironmentComponent,
                                           IRunnerComponent,
                                           IListener<BetChanged>,
                                           IListener<Start>,
                                           IListener<Recovery>,
                                           IListener<End>,
                                           IListener<Accelerate>,
                                           IListener<StopPressed>
    {
        /// <summary>
        /// Source of the jackpot count, the state-id offset, the icon tests and the per-mode
        /// activity rule.
        /// </summary>
        protected readonly IBaseJackpotHelper Helper;
        private readonly Lazy<ActionActivator> _actionActivator;

        protected ActionActivator ActionActivator => _actionActivator.Value;

        protected SlotPopupController PopupController;
        /// <summary>
        /// Symbols playing the repeated anticipation animation in the current spin; cleared on
        /// Accelerate and after Run stops them.
        /// </summary>
        protected readonly List<JackpotEntity> AnticipatedEntities = new List<JackpotEntity>();
        /// <summary>
        /// Not assigned in this class; it must be set before MakeRequest is entered or
        /// IsReelAnticipated is called, because both dereference it.
        /// </summary>
        protected LandingCalculator LandingCalculator;
        protected ControlNode JackpotPanel;
        protected ControlNode JackpotDarkness;
        protected IEnumerable<JackpotPanelItem> JackpotItems;
        /// <summary>
        /// One entry per reel, filled by LoadAnticipationSounds; the reel-stop code checks each
        /// entry for null before playing it.
        /// </summary>
        protected SoundPlayerNode[] AnticipationSounds;
        /// <summary>
        /// Wait in Run between starting the win symbol animation and opening the popup.
        /// </summary>
        protected int JackpotIconsWinAnimationTime;
        /// <summary>
        /// Set by StopPressed so that reel-stop anticipation is skipped for the rest of the spin;
        /// cleared on Accelerate.
        /// </summary>
        protected bool IsStoppedByUser;

        /// <summary>
        /// True from free-spin Start or Recovery until End; it decides panel visibility and which
        /// Win message Run sends.
        /// </summary>
        protected bool IsFreeSpins;

        protected BaseJackpotComponent(IBaseJackpotHelper helper)
        {
            Helper = helper;
            // The false argument makes the Lazy non-thread-safe; MachineEnvironment.Game is read
            // only when the activator is first used.
            _actionActivator = new Lazy<ActionActivator>(() => new ActionActivator(MachineEnvironment.Game.FramePulse), false);
        }

        /// <summary>
        /// Looks up one sound per reel under the node anticipationSound_{iconId}_{reel} in the
        /// sounds scene, taking the first node of type T found there; for example, iconId 12 with 5
        /// reels reads anticipationSound_12_0 through anticipationSound_12_4.
        /// </summary>
        protected void LoadAnticipationSounds<T>(int iconId) where T : AbstractNode
        {
            var reelCount = MachineEnvironment.SlotParams.ReelCount;
            AnticipationSounds = new SoundPlayerNode[reelCount];
            for (var i = 0; i < reelCount; i++)
            {
                AnticipationSounds[i] = MachineEnvironment
                    .SoundsScene.FindById<AbstractNode>($"anticipationSound_{iconId}_{i}")
                    .FindByType<T>()
                    .FirstOrDefault()
                    .ExtractSound();
            }
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            // Panel items are built here, so handlers that iterate JackpotItems must not run
            // before the scene is loaded.
            InitJackpotItems(scene);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            PopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        public override void Unload(LoadContext context)
        {
            // Stops the activator only if one was created, because reading ActionActivator would
            // otherwise create it during unload.
            if (_actionActivator.IsValueCreated)
            {
                ActionActivator.Stop();
            }

            base.Unload(context);
        }

        protected abstract IList<JackpotEntity> GetJackpotEntities(List<List<int>> viewReels, int jackpotId);

        protected abstract void StartAnimation(IList<JackpotEntity> entities, string animation);

        protected abstract void StopAnimation(IList<JackpotEntity> entities, string animation);

        protected abstract Task ShowPopupAsync(JackpotPanelItem item);

        /// <summary>
        /// Whether the jackpot applies in the given free-spin mode; overridable so a game can use
        /// its own rule.
        /// </summary>
        protected virtual bool IsJackpotActive(int freeSpinModeId)
        {
            return Helper.IsJackpotActive(freeSpinModeId);
        }

        public void Handle(BetChanged message)
        {
            // Recomputes values for the new bet outside a spin, which zeroes the prize pool of any
            // item still marked as won, then restarts the counters.
            UpdateJackpots(false);
            StartJackpotPanelAnimations(false);
        }

        public void Handle(Start e)
        {
            StartFreeSpins(e.FreeSpinModeId);
        }

        public void Handle(Recovery e)
        {
            StartFreeSpins(e.FreeSpinModeId);
        }

        public void Handle(End e)
        {
            EndFreeSpins(e.FreeSpinModeId);
        }

        /// <summary>
        /// Start and Recovery both land here. OnFreeSpinsStart freezes each counter at its current
        /// value so the restarted counters do not roll, and the panel is then shown or hidden for
        /// the mode.
        /// </summary>
        protected virtual void StartFreeSpins(int freeSpinsModeId)
        {
            IsFreeSpins = true;
            OnFreeSpinsStart();
            StartJackpotPanelAnimations(true);
            SwitchPanelVisibility(freeSpinsModeId);
        }

        /// <summary>
        /// The flag is cleared first, so SwitchPanelVisibility always shows the panel once free
        /// spins end.
        /// </summary>
        protected virtual void EndFreeSpins(int freeSpinModeId)
        {
            IsFreeSpins = false;
            UpdateJackpots(false);
            StartJackpotPanelAnimations(false);
            SwitchPanelVisibility(freeSpinModeId);
        }

        protected virtual void SwitchPanelVisibility(int freeSpinsModeId)
        {
            // Hidden only during free spins whose mode has no active jackpot; outside free spins
            // the panel is always shown.
            var shouldBeHidden = IsFreeSpins && !IsJackpotActive(freeSpinsModeId);
            JackpotPanel.PostStateMachineEvent(shouldBeHidden ? "hide" : "show");
        }

        public void Handle(Accelerate message)
        {
            // Resets the per-spin anticipation state.
            AnticipatedEntities.Clear();
            IsStoppedByUser = false;
        }

        public void Handle(StopPressed message)
        {
            IsStoppedByUser = true;
        }

        public bool IsReelAnticipated(int reel)
        {
            return LandingCalculator.IsLandingAllowed(reel);
        }

        /// <summary>
        /// Handles entry into MakeRequest with the new response and skips it when there is no
        /// response or the jackpot is inactive for its mode. Otherwise the landing calculator sees
        /// the new reels before progressive states are parsed, and values are updated in spin mode
        /// so the counters roll on from their previous values.
        /// </summary>
        protected void OnMakeRequestParamEntered(SpinResponse current, SpinResponse previous)
        {
            if (current == null || !IsJackpotActive(current.freeSpinModeId))
            {
                return;
            }

            LandingCalculator.ProcessViewReels(current.ViewReels);

            ParseProgressiveStates(current);
            UpdateJackpots(true);
            StartJackpotPanelAnimations();
        }

        /// <summary>
        /// Copies server progressive states onto panel items. A state's id minus
        /// JackpotProgressiveStateStartId gives the item index: with a start id of 1 and 3
        /// jackpots, ids 1 to 3 map to items 0 to 2 and any other id is skipped. A state with
        /// checkpoints marks its item as won, except when isInit is true, where values are restored
        /// without flagging a win.
        /// </summary>
        protected void ParseProgressiveStates(SpinResponse spinResult, bool isInit = false)
        {

            if (!(spinResult?.ProgressiveStates is List<ProgressiveState> progressiveStates))
            {
                return;
            }

            foreach (var progressiveState in progressiveStates)
            {
                var jackpotId = progressiveState.id - Helper.JackpotProgressiveStateStartId;
                if(jackpotId < 0 || jackpotId >= Helper.JackpotsCount)
                {
                    continue;
                }

                var item = JackpotItems.ElementAt(jackpotId);

                // The previous IsWin becomes IsAfterWin, which makes the next spin update pick a
                // new counter start instead of keeping the old gap.
                item.IsAfterWin = item.IsWin;
                item.IsWin = false;
                item.PrizePool = progressiveState.coinsPrizePool;

                // Checkpoints mean this jackpot was hit in this response.
                if (progressiveState.checkpoints != null)
                {
                    item.IsWin = !isInit;
                    var curPrizePool = 0d;
                    var multiplyBet = 1d;

                    // Unknown win types are ignored, and if a type repeats the last value is kept.
                    foreach (var checkPoint in progressiveState.checkpoints)
                    {
                        switch (checkPoint.winType)
                        {
                            case "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE":
                                multiplyBet = checkPoint.ValueAsDouble();
                                break;
                            case "COLLECT_COINS_PRIZE_POOL":
                                curPrizePool = checkPoint.ValueAsDouble();
                                break;
                        }
                    }

                    item.StateId = progressiveState.id;
                    item.Multiplier = multiplyBet;
                    // Example: total bet 200, multiplier 5 and prize pool 1500.4 give
                    // Math.Round(1000 + 1500.4) = 2500.
                    item.WinAmount = (long)Math.Round(spinResult.GetTotalBet() * multiplyBet + curPrizePool);
                    item.IconsAmount = GetJackpotIconsCount(spinResult, progressiveState.id);
                }
            }
        }

        /// <summary>
        /// The default counts every jackpot icon on the visible reels whatever the id; overridable
        /// for games with per-jackpot icons.
        /// </summary>
        protected virtual int GetJackpotIconsCount(SpinResponse spinResult, int jackpotId)
        {
            return spinResult.ViewReels.SelectMany(icons => icons).Count(Helper.IsJackpotIcon);
        }

        /// <summary>
        /// Runs after the reels stop. It first stops the anticipation animations, and then, only
        /// when an item has won, holds the awaiter with AddRef until the win animation, the wait
        /// and the popup are done. The early returns leave the awaiter untouched. As an async void
        /// method, it catches no exception other than cancellation.
        /// </summary>
        public virtual async void Run(Awaiter<bool> awaiter)
        {
            var response = GameStateMachine.Stop.CurrentResponse;
            if (response == null || !IsJackpotActive(response.freeSpinModeId))
            {
                return;
            }

            StopAnimation(AnticipatedEntities, "repeated");

            AnticipatedEntities.Clear();

            // Only the first won item is presented, even if several states carried checkpoints.
            var winItem = JackpotItems.FirstOrDefault(x => x.IsWin);
            if (winItem == null)
            {
                return;
            }

            awaiter.AddRef();

            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();

            var viewReels = response.ViewReels;
            var winEntities = GetJackpotEntities(viewReels, winItem.StateId);
            StartAnimation(winEntities, "anim");

            StopHighlightItems();
            HighlightItem(winItem);

            ShowDarkness(true);

            // Sets the running counter's duration to its elapsed time plus 2000 milliseconds, so
            // it reaches its target about two seconds from now instead of finishing its long
            // interval.
            if (winItem.CountingAnimation != null)
            {
                winItem.CountingAnimation.DurationInMilliseconds =
                    (int)Math.Round(winItem.CountingAnimation.ElapsedTime + 2000f);
            }

            // Cancelling the machine token cuts the wait or the popup short, but execution still
            // falls through to the cleanup below.
            try
            {
                await GameTimer.Wait(JackpotIconsWinAnimationTime, token: MachineEnvironment.CancellationTokenSource.Token);
                await ShowPopupAsync(winItem);
            }
            catch (OperationCanceledException)
            {
            }

            StopAnimation(winEntities, "anim");
            StopHighlightItems();
            // Release pairs with the AddRef above so the waiting state can continue.
            awaiter.Release();
            ShowDarkness(false);

            // Because this runs outside a spin, the won item's prize pool is zeroed in its new
            // value.
            UpdateJackpots(false);
            StartJackpotPanelAnimations();

            Win winMessage;
            // In free spins the message carries the free-spins amount. Otherwise the jackpot win
            // is added to the response's own WinAmount, so that response object now holds the
            // combined total.
            if (IsFreeSpins)
            {
                winMessage = new Win((long)response.FreeSpinsAmount, response.FreeSpinsAmount);
            }
            else
            {
                response.WinAmount += winItem.WinAmount;
                winMessage = new Win(response.WinAmount, 0);
            }

            MachineEnvironment.EventAggregator.SendMessage(winMessage);

            // PopupIsClosed is sent only when the response is neither scatter nor bonus; in those
            // cases the PopupIsOpened sent earlier is not closed here.
            if (!response.IsScatter && !response.IsBonus)
            {
                MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
            }
        }

        /// <summary>
        /// The winning item plays its anim state and every other item switches to dimmed.
        /// </summary>
        protected virtual void HighlightItem(JackpotPanelItem winItem)
        {
            winItem.WinAnimation.PostStateMachineEvent("anim");
            foreach (var jackpotItem in JackpotItems)
            {
                if (jackpotItem != winItem)
                {
                    jackpotItem.WinAnimation.PostStateMachineEvent("dimmed");
                }
            }
        }

        protected virtual void StopHighlightItems()
        {
            foreach (var jackpotItem in JackpotItems)
            {
                jackpotItem.WinAnimation.PostStateMachineEvent("default");
            }
        }

        protected void DimItems()
        {
            foreach (var item in JackpotItems)
            {
                item.WinAnimation.PostStateMachineEvent("dimmed");
            }
        }

        /// <summary>
        /// Builds one panel item per jackpot from the jackpot node, with item index i bound to node
        /// jackpot_i; the darkness node may be absent, which ShowDarkness tolerates.
        /// </summary>
        protected virtual void InitJackpotItems(ContainerNode scene)
        {
            JackpotPanel = scene.FindById<ControlNode>("jackpot");
            JackpotDarkness = scene.FindById<ControlNode>("jackpot_darkness");

            var jackpotCount = Helper.JackpotsCount;
            var items = new List<JackpotPanelItem>();
            for (var index = 0; index < jackpotCount; index++)
            {
                var item = PostConstructionFactory.Create<JackpotPanelItem, JackpotPanelItemParameters>(new JackpotPanelItemParameters(JackpotPanel, index));
                items.Add(item);
            }

            JackpotItems = items;
        }

        /// <summary>
        /// Sets each item's target CurValue to prize pool plus total bet times multiplier, and sets
        /// a PrevValue start for its counter. On a spin, for an item not just won, a gap between
        /// 100 and 1000 is kept: a target of 5000 from 4950 snaps to 5000, and from 3000 it starts
        /// at 4000. Otherwise the counter starts 1000 below the target, or at half when the target
        /// is at most 1000, so 600 starts at 300.
        /// </summary>
        protected void UpdateJackpots(Boolean onSpin)
        {
            foreach (var item in JackpotItems)
            {
                var totalBet = GetTotalBetValue();
                // Outside a spin, a won item's pool counts as 0, so it shows only the bet-based
                // part.
                var prizePool = !onSpin && item.IsWin ? 0 : item.PrizePool;
                item.CurValue = prizePool + totalBet * item.Multiplier;
                if (onSpin && !item.IsAfterWin)
                {
                    var delta = item.CurValue - item.PrevValue;
                    if (delta < 100)
                    {
                        item.PrevValue = item.CurValue;
                    }
                    else if (delta > 1000)
                    {
                        item.PrevValue = item.CurValue - 1000;
                    }
                }
                else
                {
                    item.PrevValue = item.CurValue - (item.CurValue > 1000 ? 1000 : item.CurValue / 2d);
                }
            }
        }

        protected virtual double GetTotalBetValue()
        {
            return MachineEnvironment.BetManager.TotalFeatureValue;
        }

        /// <summary>
        /// Builds one linear counter per item from PrevValue to CurValue over 30000 and runs them
        /// in parallel, replacing any running set. Each step writes back to PrevValue, so an
        /// interrupted counter restarts from the value on screen.
        /// </summary>
        protected virtual void StartJackpotPanelAnimations(Boolean doNotCount = false)
        {
            var jackpotPanelAnimations = new List<AbstractIntervalAction>();

            foreach (var item in JackpotItems)
            {
                var jackpotPanelAnimation = new InterpolateIntervalAction<double>().WithParameters(30000f, item.PrevValue, item.CurValue, MathHelper.LinearInterpolation);
                jackpotPanelAnimation.ValueChange += x =>
                {
                    item.PrevValue = x;
                    item.TextComponent.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
                };

                item.CountingAnimation = jackpotPanelAnimation;

                jackpotPanelAnimations.Add(jackpotPanelAnimation);
            }

            ActionActivatorStartAction(new ParallelInterval(jackpotPanelAnimations));
        }

        /// <summary>
        /// A scene without jackpot_darkness simply shows no darkness.
        /// </summary>
        protected virtual void ShowDarkness(Boolean visible)
        {
            var node = JackpotDarkness;
            node?.PostStateMachineEvent(visible ? "show" : "hide");
        }

        /// <summary>
        /// Makes the next counter start and end at the same value, so nothing counts up.
        /// </summary>
        protected void OnFreeSpinsStart()
        {
            foreach (var item in JackpotItems)
            {
                item.PrevValue = item.CurValue;
            }
        }

        /// <summary>
        /// Does nothing once the machine's cancellation token is set. Any current action is ended
        /// before the new one starts, so only one set of counters runs at a time.
        /// </summary>
        protected void ActionActivatorStartAction(AbstractAction action)
        {
            if(MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                return;
                
            if (ActionActivator.Action != null)
            {
                ActionActivator.End();
            }

            ActionActivator.Action = action;
            ActionActivator.Start();
        }
    }
}
