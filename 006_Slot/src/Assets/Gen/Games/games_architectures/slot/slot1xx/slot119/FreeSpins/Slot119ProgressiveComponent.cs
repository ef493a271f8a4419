/*
 * Drives the free-spins progressive feature: after a spin it takes the progressive icons found by
 * the parser, flies one pooled coin from each icon to the next fly target, and opens the first
 * slot, the second slot and finally the end-of-progress stage as the fly target provider reports
 * them. Run builds the whole coin sequence up front in CreateAnimationActions and holds the
 * awaiter until that sequence is done. Meanwhile, per-coin events from the animation provider
 * return each coin to the pool and refresh the counters. The game-start and free-spins start and
 * end hooks set engines, darkening, fly targets, counters, wild fake reels and music from the
 * response. The three event handlers are attached only in Initialize.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    internal class Slot119ProgressiveComponent : Slot119BaseProgressiveComponent
    {
        public Slot119ProgressiveComponent(int[] freeSpinsSlotsPassOrder, int freeSpinsProgressiveIconId, int freeSpinsProgressiveIconFakeId, int iconFlyDelay,
            IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider)
            : base(freeSpinsSlotsPassOrder, freeSpinsProgressiveIconId, freeSpinsProgressiveIconFakeId, iconFlyDelay, stateMachine, responseProvider)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // These three handlers are removed again in Unsubscribe. Each subscription needs that
            // matching removal, or the providers keep calling into this component after teardown.
            AnimationActionsProvider.OnCoinFlyStarted += OnCoinFlyStarted;
            AnimationActionsProvider.OnCoinFlyEnded += OnCoinFlyEnded;
            FlyObjectProvider.OnAllObjectsReturn += OnAllObjectsReturn;
        }

        public override void Unsubscribe()
        {
            AnimationActionsProvider.OnCoinFlyStarted -= OnCoinFlyStarted;
            AnimationActionsProvider.OnCoinFlyEnded -= OnCoinFlyEnded;
            FlyObjectProvider.OnAllObjectsReturn -= OnAllObjectsReturn;
            // Handlers are detached before base.Unsubscribe, the reverse of Initialize, where they
            // are attached after base.Initialize.
            base.Unsubscribe();
        }

        /// <summary>
        /// Hook for subclasses when a single coin starts flying; it does nothing here.
        /// </summary>
        protected virtual void OnCoinFlyStarted(GameComponent obj, Slot119FlyTarget target)
        {
        }

        /// <summary>
        /// Runs as each coin lands. The coin node goes back to the pool it was popped from in
        /// CreateAnimationActions, and both the more-to-unlock display and the progressive counter
        /// take the target's Progress value.
        /// </summary>
        protected virtual void OnCoinFlyEnded(ControlNode obj, Slot119FlyTarget target)
        {
            FlyObjectProvider.Push(obj);
            FlyTargetProvider.UpdateMoreToUnlock(target.Progress);
            ProgressiveUpdater.UpdateProgressiveCounter(target.Progress);
        }

        /// <summary>
        /// Hook that CreateAnimationActions places at the start of each batch of coins; it does
        /// nothing here.
        /// </summary>
        protected virtual void OnCoinsFlyStarted()
        {
        }

        /// <summary>
        /// Hook that CreateAnimationActions places after each batch of coins, including the last;
        /// it does nothing here.
        /// </summary>
        protected virtual void OnCoinsFlyEnded()
        {
        }

        /// <summary>
        /// Called when the fly object provider reports that the coins are back. The state machine's
        /// current response decides whether the end stage starts, which happens once
        /// currentProgress has reached progressiveSize.
        /// </summary>
        private void OnAllObjectsReturn()
        {
            SpinResponse current = GameStateMachine.Stop.CurrentResponse;
            if (ProgressiveStateHelper.IsEndOfProgressReached(current))
            {
                OnEndOfProgressReached();
            }
        }

        /// <summary>
        /// Sets the whole feature view from the current response rather than from coin events, so
        /// engines, darkening, targets, counters, wild reels and music all match that response at
        /// game start.
        /// </summary>
        protected override void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            base.OnGameStart(current, previous);
            SlotSwitcher.SwitchEngines(current);
            SlotSwitcher.SwitchDarkening(current);
            // Order matters here: targets are collected first, then initialised as free from the
            // response, then counted for the more-to-unlock display.
            FlyTargetProvider.CollectFlyTargets();
            FlyTargetProvider.InitFreeFlyTargets(current);
            FlyTargetProvider.UpdateMoreToUnlock();
            ProgressiveUpdater.UpdateProgressiveCounterVisible(current);
            ProgressiveUpdater.UpdateProgressiveCounter(current);
            SmartFakeReelsProvider.InitSmartFakeReels(current);
            SoundSwitcher.InitMusic(current);
        }

        protected override void OnAutoSpinsStart()
        {
            SoundSwitcher.PlayAutoSpinMusic();
        }

        protected override void OnAutoSpinsEnd()
        {
            SoundSwitcher.StopAutoSpinMusic();
        }

        /// <summary>
        /// Unlike OnGameStart, this calls InitMoreToUnlock and turns all wild fake reels off, so
        /// the feature starts from its first stage with the start music.
        /// </summary>
        protected override void OnFreeSpinsStart(SpinResponse current)
        {
            base.OnFreeSpinsStart(current);
            SlotSwitcher.SwitchEngines(current);
            SlotSwitcher.SwitchDarkening(current);
            FlyTargetProvider.InitFreeFlyTargets(current);
            FlyTargetProvider.InitMoreToUnlock();
            SmartFakeReelsProvider.DisableAllWildReels();
            SoundSwitcher.StopAutoSpinMusic();
            SoundSwitcher.PlayMusic(Slot119MusicSwitcher.FreeSpinsMusic.FsStartMusic, true);
        }

        protected override void OnBeforeFreeSpinsEnd(SpinResponse current)
        {
            base.OnBeforeFreeSpinsEnd(current);
            // Fly objects still on screen are removed with the IgnoreMarker mode before free spins
            // finish.
            FlyObjectProvider.RemoveFlyObjects(ComponentRemoveMode.IgnoreMarker);
            SoundSwitcher.StopMusic();
        }

        protected override void OnFreeSpinsEnd(SpinResponse current)
        {
            base.OnFreeSpinsEnd(current);
            // Engines are switched from the state machine's stop response, not from the response
            // passed in. Auto-spin music resumes only if auto spins are still on.
            SlotSwitcher.SwitchEngines(GameStateMachine.Stop.CurrentResponse);
            ProgressiveUpdater.HideProgressivePanel();
            SmartFakeReelsProvider.DisableAllWildReels();
            if (MachineEnvironment.SlotState.IsAutospins)
            {
                SoundSwitcher.PlayAutoSpinMusic();
            }
        }

        /// <summary>
        /// First stage: the fake reels get a wild reel count of 1 and the first music plays.
        /// </summary>
        private void OnFirstSlotOpened()
        {
            SmartFakeReelsProvider.EnableWildReels(1);
            SoundSwitcher.PlayMusic(Slot119MusicSwitcher.FreeSpinsMusic.FirstMusic, true);
        }

        /// <summary>
        /// Second stage: the counter is set from the last progress size, the wild reel count rises
        /// to 2, and the second music plays.
        /// </summary>
        private void OnSecondSlotOpened()
        {
            ProgressiveUpdater.UpdateProgressiveCounter(FlyTargetProvider.GetLastProgressSize());
            SmartFakeReelsProvider.EnableWildReels(2);
            SoundSwitcher.PlayMusic(Slot119MusicSwitcher.FreeSpinsMusic.SecondMusic, true);
        }

        /// <summary>
        /// End stage, reached only from OnAllObjectsReturn: the panel is hidden, the wild reel
        /// count rises to 3, the darkening is reset and the third music plays.
        /// </summary>
        private void OnEndOfProgressReached()
        {
            ProgressiveUpdater.HideProgressivePanel();
            SmartFakeReelsProvider.EnableWildReels(3);
            SlotSwitcher.OnEndOfProgressReached();
            SoundSwitcher.PlayMusic(Slot119MusicSwitcher.FreeSpinsMusic.ThirdMusic, true);
        }

        /// <summary>
        /// Builds one sequence for all coins of a spin. Coins are grouped into batches that fly in
        /// parallel. A batch closes as soon as taking a fly target flips the provider's first-slot
        /// or second-slot flag, and that slot's animations are queued before the next batch. Within
        /// a batch each coin starts ProgressiveIconFlyDelay after the previous one. Example with a
        /// delay of 100 and the first slot opening on the third coin: coins start at 0, 100 and
        /// 200. The fourth coin starts at 100, because the reset to 0 is followed by the increment.
        /// </summary>
        private AbstractIntervalAction CreateAnimationActions(List<IconAnimationInfo> icons)
        {
            int delay = 0;
            List<AbstractIntervalAction> tempList = new List<AbstractIntervalAction>();
            List<AbstractIntervalAction> flyActionsList = new List<AbstractIntervalAction>();
            // Snapshots taken before any target is taken, so each flag change is acted on once.
            bool isFirstSlotOpened = FlyTargetProvider.IsFirstSlotOpened();
            bool isSecondSlotOpened = FlyTargetProvider.IsSecondSlotOpened();
            // Read once from the stop response and passed to both slot-opening animations.
            var progressiveState = ProgressiveStateHelper.GetProgressiveState(GameStateMachine.Stop.CurrentResponse);

            for (int i = 0; i < icons.Count; i++)
            {
                int engineIndex = icons[i].ReelEngineIndex;
                for (int j = 0; j < icons[i].Icons.Count; j++)
                {
                    IconIndex iconIndex = icons[i].Icons[j];
                    // Each coin takes one pooled object and the next fly target; OnCoinFlyEnded
                    // later pushes the object back.
                    ControlNode flyObject = FlyObjectProvider.Pop();
                    Slot119FlyTarget flyTarget = FlyTargetProvider.GetNextFlyTarget();
                    AbstractIntervalAction flyAction =
                        GetFlyAndSubstituteAction(iconIndex, engineIndex, flyObject, flyTarget, icons[i].HolderPosition, delay);
                    // An empty batch list means a new batch is starting, so the start hook leads
                    // every batch.
                    if (tempList.Count == 0)
                    {
                        flyActionsList.Add(new FuncIntervalAction(OnCoinsFlyStarted));
                    }
                    tempList.Add(flyAction);
                    // Checked after GetNextFlyTarget, so the target just taken counts toward
                    // opening the slot. Because of the else-if, one coin can close a batch for
                    // only one slot.
                    if (!isFirstSlotOpened && FlyTargetProvider.IsFirstSlotOpened())
                    {
                        delay = 0;
                        isFirstSlotOpened = true;
                        flyActionsList.Add(new ParallelInterval(tempList));
                        flyActionsList.Add(new FuncIntervalAction(OnCoinsFlyEnded));
                        flyActionsList.Add(AnimationActionsProvider.GetOpenFirstSlotAnimation(progressiveState));
                        flyActionsList.Add(new FuncIntervalAction(OnFirstSlotOpened));
                        // After the first slot opens, the more-to-unlock animation and the second
                        // slot's enable animation follow, in that order.
                        flyActionsList.Add(FlyTargetProvider.GetInitMoreToUnlockAnimation());
                        flyActionsList.Add(AnimationActionsProvider.GetEnableSecondSlotAnimation());
                        tempList.Clear();
                    }
                    else if (!isSecondSlotOpened && FlyTargetProvider.IsSecondSlotOpened())
                    {
                        delay = 0;
                        isSecondSlotOpened = true;
                        flyActionsList.Add(new ParallelInterval(tempList));
                        flyActionsList.Add(new FuncIntervalAction(OnCoinsFlyEnded));
                        flyActionsList.Add(AnimationActionsProvider.GetOpenSecondSlotAnimation(progressiveState));
                        flyActionsList.Add(new FuncIntervalAction(OnSecondSlotOpened));
                        // Opening the second slot is what brings up the progressive panel.
                        flyActionsList.Add(ProgressiveUpdater.GetShowProgressivePanelAnimation());
                        tempList.Clear();
                    }
                    delay += ProgressiveIconFlyDelay;
                }
            }
            // Coins left after the last slot change form the final batch, followed by the end
            // hook.
            flyActionsList.Add(new ParallelInterval(tempList));
            flyActionsList.Add(new FuncIntervalAction(OnCoinsFlyEnded));
            return new SequenceInterval(flyActionsList);
        }

        /// <summary>
        /// Per-coin step, run strictly in order: wait for its delay, substitute the reel icon, play
        /// the start sound, fly to the target, play the end sound. Subclasses may override it.
        /// </summary>
        protected virtual AbstractIntervalAction GetFlyAndSubstituteAction(IconIndex icon, int reelEngineIndex, ControlNode flyObject,
            Slot119FlyTarget flyTarget, Vector2D holderPosition, int delay)
        {
            return new SequenceInterval(
                new DelayAction(delay),
                AnimationActionsProvider.GetSubstituteAction(reelEngineIndex, icon),
                new FuncIntervalAction(() => { SoundSwitcher.PlayCoinFlyStartSound(); }),
                AnimationActionsProvider.GetFlyingObjectsAnimation(reelEngineIndex, flyObject, flyTarget, icon, holderPosition),
                new FuncIntervalAction(() => { SoundSwitcher.PlayCoinFlyEndSound(); })
            );
        }

        /// <summary>
        /// Animates only when the previous response had free spins and the parser returns icons;
        /// otherwise it returns without touching the awaiter. The awaiter gets one reference before
        /// the action starts and is released once, on the first Done of that action, so the caller
        /// waits for the whole sequence. The activator is stopped before the new action is started.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter = null)
        {
            SpinResponse current = GameStateMachine.Stop.CurrentResponse;
            SpinResponse previous = GameStateMachine.Stop.PreviousResponse;
            if (current == null || previous == null || previous.FreeSpins.Count == 0)
            {
                return;
            }
            List<IconAnimationInfo> progressiveIcons = ProgressiveParser.GetProgressiveIcons(current, previous);
            if (progressiveIcons == null)
            {
                return;
            }
            awaiter.AddRef();

            AbstractIntervalAction action = CreateAnimationActions(progressiveIcons);
            GetActionActivator().Stop();
            GetActionActivator(action).Start();
            EventUtils.SubscribeFireOnceEvent(a => action.Done += a, a => action.Done -= a, () => awaiter.Release());
        }
    }
}
