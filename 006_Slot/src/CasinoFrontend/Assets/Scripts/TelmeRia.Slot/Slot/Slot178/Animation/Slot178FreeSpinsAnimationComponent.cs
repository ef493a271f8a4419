/*
 * Runs the respin phase in which icons stay stuck on the reels, and attaches lazy animations to
 * the state machine's two transitions out of "Scatter". Run checks the respin detector on each
 * stop. On every active respin it sticks icons, and on the first respin it also plays the start
 * sequence. On the last respin, or when the grid is full, it plays the final payout. The payout
 * animates the icons, counts their prices one by one with a running total, may add a doubling
 * effect, shows a popup, unsticks the icons and sends a Win. Triggered and BetChanged messages end
 * any action still running.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Screen;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Events.SkipEvents;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Animations;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot178.Animation
{
    class Slot178FreeSpinsAnimationComponent : Slot137FreeSpinsAnimationComponent,
        IListener<Triggered>,
        IListener<BetChanged>
    {
        /// <summary>
        /// Length of one icon's payout step, in the unit EmptyIntervalAction uses. The coin-fly
        /// sound and effect fire at the midpoint, which is 666 after integer division.
        /// </summary>
        private const int DurationFlyAndIconAnimation = 1333;

        private const string WinReSpinPopupPath = "slot/popups/endrespins/scene.object";

        private readonly IActivityReSpinDetector _activityReSpinsEngineDetector;
        protected readonly Slot178ReSpinStickyIconComponent _reSpinStickyIconComponent;
        private readonly Slot178SoundComponent _soundsComponent;
        private readonly IReelsEffect _frameGlowEffect;
        /// <summary>
        /// Created in Initialize, not in the constructor, so ShowPopup and ShowWinTooltip need
        /// Initialize to have run first.
        /// </summary>
        private SlotPopupController _slotPopupController;

        public Slot178FreeSpinsAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IAnimMultiReelEngine animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators,
            ISlot137Config slotConfig,
            IRespinHelper respinHelper,
            ISlot137RespinCounterPanel counterPanel,
            ISlot137RespinSoundsProvider respinSoundsProvider,
            int animEngineIndex,
            int regularEngineIndex,
            IActivityReSpinDetector activityReSpinsEngineDetector,
            Slot178ReSpinStickyIconComponent reSpinStickyIconComponent,
            Slot178SoundComponent soundsComponent,
            IReelsEffect frameGlowEffect) : base(
            stateMachine, animMultiReelEngine, landingAnimators, slotConfig, respinHelper, counterPanel,
            respinSoundsProvider, animEngineIndex, regularEngineIndex)
        {
            _activityReSpinsEngineDetector = activityReSpinsEngineDetector;
            _reSpinStickyIconComponent = reSpinStickyIconComponent;
            _soundsComponent = soundsComponent;
            _frameGlowEffect = frameGlowEffect;
        }

        public override void Initialize()
        {
            base.Initialize();

            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);

            // The recovery path only switches engines and updates the counter. It sends no popup
            // or start messages and plays no glow, unlike the BeginRespins path below.
            _stateMachine
                .GetTransition<Scatter.Transition.Slot178ScatterToRespinsRecovery<SpinResponse>>("Scatter",
                    "RespinsRecovery")
                .SetLazyAnimation(ShowRespinCountAndRespinsRecoveryAnimation);

            _stateMachine
                .GetTransition<Scatter.Transition.Slot178ScatterToBeginRespins<SpinResponse>>("Scatter",
                    "BeginRespins")
                .SetLazyAnimation(ScatterToStartRespinsAnimation);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registers this instance for Triggered and BetChanged. Unsubscribe removes it before
            // calling base, the reverse of this order.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override IActionSlotSwitcher CreateSlotSwitcher()
        {
            var slotSwitcher = new Slot178SlotSwitcher(
                _reelEngines,
                CounterPanel,
                MachineEnvironment.SlotScene,
                AnimEngineIndex,
                RegularEngineIndex,
                SlotConfig);
            // The switcher is initialized before it is returned, so the base class receives it
            // ready to use.
            slotSwitcher.Initialize();
            return slotSwitcher;
        }

        /// <summary>
        /// A zero-length empty action, so the base class's final respins step does nothing; the
        /// final sequence is played by StopRespinOrFinalAnimation instead.
        /// </summary>
        protected override AbstractIntervalAction GetRespinsFinalAnimation() =>
            new EmptyIntervalAction(0);

        protected virtual AbstractIntervalAction ScatterToStartRespinsAnimation(SpinResponse current)
        {
            // These messages go out when the transition builds this animation, before any of the
            // returned actions start playing.
            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
            MachineEnvironment.EventAggregator.SendMessage(new Start());
            var showRespinsAnimation = ShowRespinCountAndRespinsRecoveryAnimation(current);
            var effectAction = _frameGlowEffect.GetEffectAction();

            // Plays in order: the frame glow, then showing the counter with the respin count, then
            // the engine switch together with the counter update.
            return new SequenceInterval(
                effectAction,
                CounterPanel.GetShowAction(current.ReSpinCount),
                showRespinsAnimation);
        }

        /// <summary>
        /// Switches to engine index 1 while the counter is set to the response's respin count.
        /// </summary>
        private AbstractIntervalAction ShowRespinCountAndRespinsRecoveryAnimation(SpinResponse current) =>
            new ParallelInterval(
                SlotSwitcher.GetSwitchAction(1),
                CounterPanel.GetManualUpdateAction(current.ReSpinCount));

        /// <summary>
        /// The method is async void, so the caller cannot await it. The awaiter's reference, added
        /// below and released in the finally block, is what holds the state machine until the
        /// animations end. An inactive spin returns before AddRef and holds nothing.
        /// </summary>
        public override async void Run(Awaiter<bool> awaiter)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;

            if (!_activityReSpinsEngineDetector.IsActive(null, current, previous))
            {
                return;
            }

            // The detector must be a Slot178ReSpinsActivityEngineDetector; any other type makes
            // this cast throw before AddRef is called.
            var isFullSlot = ((Slot178ReSpinsActivityEngineDetector)_activityReSpinsEngineDetector).IsFullSlot(current);

            try
            {
                awaiter.AddRef();

                // A full grid on the spin that triggers respins, where the previous count was 0,
                // skips sticking and the start sequence. Because the previous count is 0, the
                // popup and StopRespinsAsync branch in StopRespinOrFinalAnimation is also skipped.
                if (isFullSlot && previous.ReSpinCount == 0)
                {
                    MachineEnvironment.Footer.ToBusySpin();
                    await StopRespinOrFinalAnimation(current, previous, isFullSlot: true);
                    return;
                }

                // Icons are stuck on every active respin, before the first-respin and last-respin
                // checks.
                await ProcessRespin();

                if (_activityReSpinsEngineDetector.IsFirstReSpin(current, previous))
                {
                    await StartRespinsAsync(current.ReSpinCount);
                }

                // The non-short-circuit | evaluates IsLastReSpin even when isFullSlot is true;
                // either condition leads to the final sequence.
                if (_activityReSpinsEngineDetector.IsLastReSpin(current, previous) | isFullSlot)
                {
                    await StopRespinOrFinalAnimation(current, previous, isFullSlot);
                }
            }
            finally
            {
                awaiter.Release();
            }
        }

        private async Task StopRespinOrFinalAnimation(SpinResponse current, SpinResponse previous, bool isFullSlot)
        {
            // After disposal, nothing is played and the balance update is skipped.
            if (_isDisposed)
            {
                return;
            }

            _soundsComponent.PlaySound(Slot178SoundType.MightyCashTrigger);

            // Only the first sub view of the reels is animated and reset.
            var viewReels = _responseHolder.SubViewReels[0];
            await _reSpinStickyIconComponent.AnimateAllIconsTogether(viewReels);

            if (isFullSlot)
            {
                // On a full grid, all icons are saved and the tooltip popup finishes before the
                // per-icon payout starts.
                await _reSpinStickyIconComponent.SaveAllMightyCashIcons();
                await ShowWinTooltip();
            }

            await ActionLauncher.StartActionAsync(FinalAnimateMightyCashIcons(current, previous));

            // A null previous response counts as 0. Stopping the respins and showing the win popup
            // run at the same time, and both must finish before the icons are reset.
            if ((previous?.ReSpinCount ?? 0) != 0)
            {
                await Task.WhenAll(
                    StopRespinsAsync(),
                    ShowPopup(current.WinAmount));
            }
            
            // The icons are reset and unstuck before the Win message carries current.WinAmount.
            _reSpinStickyIconComponent.SetToIdleStateAllStickyIcons(viewReels);
            _reSpinStickyIconComponent.UnStickIcons();
            UpdateUserBalance(current.WinAmount);
        }

        private async Task ShowPopup(long winAmount)
        {
            // Loads the popup from WinReSpinPopupPath and sets the win amount before showing it.
            var innerJackpotPopup = await MachineEnvironment.SlotUiControlFactory
                .CreateAndInitializeAsync<InnerJackpotPopupV3>(WinReSpinPopupPath);

            innerJackpotPopup.SetWin(winAmount);
            await _slotPopupController.ShowAsyncV3(innerJackpotPopup);
        }
        
        private async Task ShowWinTooltip()
        {
            var innerJackpotPopup = await MachineEnvironment.SlotUiControlFactory
                .CreateAndInitializeAsync<Slot178MultiWinPopup>();
            await _slotPopupController.ShowAsyncV3(innerJackpotPopup);
        }

        /// <summary>
        /// Whatever SendMessageAsync returns is discarded, so this method returns without waiting
        /// for the handlers.
        /// </summary>
        private void UpdateUserBalance(long winAmount) =>
            MachineEnvironment.EventAggregator.SendMessageAsync(new Win(winAmount));

        private Task ProcessRespin() =>
            _reSpinStickyIconComponent.StickIconsAsync();

        protected override async Task StartRespinsAsync(int count)
        {
            // The glow finishes before the base class starts the respins.
            await ActionLauncher.StartActionAsync(_frameGlowEffect.GetEffectAction());
            await base.StartRespinsAsync(count);
        }

        protected virtual AbstractIntervalAction FinalAnimateMightyCashIcons(
            SpinResponse current,
            SpinResponse previous)
        {
            // The doubling effect is present only on a full grid; otherwise it is a zero-length
            // empty action.
            var doubleWinUpAction = CheckAndGetActionX2(current);

            // Enabled is sent at the start and Disabled at the end, so skipping is possible only
            // during the icon queue and the doubling step placed between them.
            var startSkipEventAction = new FuncIntervalAction(() =>
            {
                MachineEnvironment.EventAggregator.SendMessage<Enabled>();
            }, awaitEnd: true);

            var stopSkipEventAction = new FuncIntervalAction(() =>
            {
                // The closing messages are sent asynchronously and are not awaited.
                MachineEnvironment.EventAggregator.SendMessageAsync<Disabled>();
                MachineEnvironment.EventAggregator.SendMessageAsync<PopupIsOpened>();
            }, awaitEnd: true);

            var queueAction = new List<AbstractIntervalAction>
                {startSkipEventAction, GetQueueAnimationActions(), doubleWinUpAction, stopSkipEventAction};

            var parallelActions = new List<AbstractIntervalAction>();

            // On the last respin, the final sound and the counter completion run alongside the
            // icon sequence rather than before it.
            if (_activityReSpinsEngineDetector.IsLastReSpin(current, previous))
            {
                parallelActions.Add(RespinSoundsProvider.GetPlayRespinFinalSoundAction());
                parallelActions.Add(CounterPanel.GetCompleteAction());
            }

            parallelActions.Add(new SequenceInterval(queueAction));
            return new ParallelInterval(parallelActions);
        }

        private AbstractIntervalAction CheckAndGetActionX2(SpinResponse current)
        {
            if (((Slot178ReSpinsActivityEngineDetector)_activityReSpinsEngineDetector).IsFullSlot(current))
            {
                // This event passes int.MaxValue where the per-icon events pass a grid position
                // computed from the icon's line and reel.
                return new FuncIntervalAction(() =>
                        MachineEnvironment.EventAggregator.SendMessageAsync(
                            new Slot178WinEffectEvent(WinType.X2, current.WinAmount, int.MaxValue)),
                    awaitEnd: true);
            }

            return new EmptyIntervalAction(0);
        }

        protected virtual IList<IconIndex> GetStickyIcons(SpinResponse spinResponse) =>
            spinResponse.FromStickyIndexes();

        private AbstractIntervalAction GetQueueAnimationActions()
        {
            // Reads the current response from the state machine, not from the response handed to
            // FinalAnimateMightyCashIcons.
            SpinResponse spinResponse = GameStateMachine.Stop.CurrentResponse;

            var animationActions = new List<AbstractIntervalAction>();

            long total = 0;
            foreach (var index in GetStickyIcons(spinResponse))
            {
                // The paytable price of the icon times the bet; for example, a price of 5 at a bet
                // of 20 gives 100.
                long iconPrice = DenominationHelper.GetIconPrice(MachineEnvironment.ResponseWrapper.GameResponse.payTable, index.DrawableIndex) * spinResponse.Bet.Value;
                total += iconPrice;
                // The running total is copied into a per-iteration local so each callback reports
                // its own total. Icons worth 100 and then 50 report 100 and then 150.
                long amount = total;

                // Each step lasts at least DurationFlyAndIconAnimation, or longer if the icon's
                // own animation runs longer.
                animationActions.Add(new ParallelInterval(
                    new EmptyIntervalAction(DurationFlyAndIconAnimation),
                    _reSpinStickyIconComponent.AnimateSingleIcon(index),
                    new SequenceInterval(
                        new EmptyIntervalAction(DurationFlyAndIconAnimation / 2),
                        new FuncIntervalAction(() =>
                        {
                            _soundsComponent.PlaySound(Slot178SoundType.RespinCoinsFly);
                            MachineEnvironment.EventAggregator.SendMessageAsync(
                                new Slot178WinEffectEvent(WinType.Active, amount, index.Line * 5 + index.Reel ));
                        }, awaitEnd: true)
                    )));
            }

            // Icons play one after another, in the order GetStickyIcons returns them.
            return new SequenceInterval(animationActions);
        }

        public void Handle(Triggered message) => StopAnimation();

        public void Handle(BetChanged message) => StopAnimation();

        private void StopAnimation()
        {
            // A null launcher is treated as not started, so nothing is ended.
            if (ActionLauncher?.Started ?? false)
            {
                ActionLauncher.End();
            }
        }
    }

    class Slot178IconReplaceRule : IIconReplaceRule
    {
        public bool IsRandomWildIcon(int iconId)
        {
            // Inclusive range of ten icon ids, 34 through 43.
            return iconId >= 34 && iconId <= 43;
        }

        public int GetReplacedWildIcon(int iconId)
        {
            // Every icon id is replaced with 2, whatever id is passed in.
            return 2;
        }
    }
}
