/*
 * Drives a teaser widget loaded from a scene by sending named events to a tree of nested
 * state-machine nodes. InitializeComponents finds each node by id under a parent found before it,
 * and the public methods combine short wrappers that each send one event to one node.
 * ShowNewWinAccumulated ties several of them together: it starts the flying-coins animation, fills
 * in the win toast, and waits on one-shot event filters, which signal a completion source and can
 * also trigger the wheel's wedge fill. A cancellation token can cut that wait short and clears the
 * filters. The base timer class gets the hour, minute and second text nodes through overridden
 * properties.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    /// <summary>
    /// InitializeComponents searches for fixed ids such as teaserContent and winAddedToast, so the
    /// scene named here must contain nodes with exactly those ids.
    /// </summary>
    [SceneResource("CashbackLulu/Teaser/scene.object")]
    public class LuluTeaserUiControl : UiControlWithTimerBase
    {
        /// <summary>
        /// One subscription listens to three buttons, so the handler fires for a click on the
        /// teaser, spin or timer button alike. The accessor uses fields that InitializeComponents
        /// assigns, so subscribing before that runs dereferences null.
        /// </summary>
        public event Action ButtonClicked
        {
            add
            {
                _teaserBtn.Clicked += value;
                _spinBtn.Clicked += value;
                _timerBtn.Clicked += value;
            }
            // Removal must pass the same delegate instance that was added, and it detaches from
            // all three buttons together.
            remove
            {
                _teaserBtn.Clicked -= value;
                _spinBtn.Clicked -= value;
                _timerBtn.Clicked -= value;
            }
        }

        /// <summary>
        /// Forwards straight to the tooltip button found under tooltipStates, so it shares the same
        /// precondition: InitializeComponents must have run first.
        /// </summary>
        public event Action BubbleToolTipClicked
        {
            add => _tooltipBtn.Clicked += value;
            remove => _tooltipBtn.Clicked -= value;
        }

        /// <summary>
        /// Builds two lookup tables indexed by the number of filled wedges, from 0 to 8, nine
        /// entries each. SetFilledWheelWedges reads them.
        /// </summary>
        public LuluTeaserUiControl(AbstractNode rootNode) : base(rootNode)
        {
            _wedgeStates = new Action[]
            {
                WheelMachineStates_Wedge0,
                WheelMachineStates_Wedge1,
                WheelMachineStates_Wedge2,
                WheelMachineStates_Wedge3,
                WheelMachineStates_Wedge4,
                WheelMachineStates_Wedge5,
                WheelMachineStates_Wedge6,
                WheelMachineStates_Wedge7,
                WheelMachineStates_Wedge8
            };

            // States has no static variant of wedge0 or wedge1, so entries 0 and 1 reuse the
            // animated events. Only indices 2 to 8 differ between the two tables.
            _wedgeStatesStatic = new Action[]
            {
                WheelMachineStates_Wedge0,
                WheelMachineStates_Wedge1,
                WheelMachineStates_Wedge2Static,
                WheelMachineStates_Wedge3Static,
                WheelMachineStates_Wedge4Static,
                WheelMachineStates_Wedge5Static,
                WheelMachineStates_Wedge6Static,
                WheelMachineStates_Wedge7Static,
                WheelMachineStates_Wedge8Static
            };
        }

        /// <summary>
        /// Activates the outer teaserContent node first and then sends ShowLulu to the teaserIcon
        /// nested inside it.
        /// </summary>
        public void ShowLulu()
        {
            TeaserContent_Activate();
            TeaserIcon_ShowLulu();
        }

        /// <summary>
        /// Plays the win-added sequence and completes once the toast signals it is done. An
        /// upgraded win only updates the toast. An added win also fills numberOfWedges wedges with
        /// animation once the magic animation reports completion. The flying coins are awaited
        /// first, then the toast's completion. If the toast never raises winAddedToastCompleted,
        /// the returned task waits until the token is cancelled.
        /// </summary>
        public async Task ShowNewWinAccumulated(int numberOfWedges, bool isUpgradedWin, long winAmount, CancellationToken cancellationToken)
        {
            // Resolved by the toast's completion filter and cancelled by the token callback. The
            // method's end waits on it.
            var winAccumulatedTaskCompletionSource = new TaskCompletionSource();

            // The using block disposes the registration when the method leaves, so a later
            // cancellation of the same token no longer cancels anything or clears filters.
            using (cancellationToken.Register(() =>
            {
                winAccumulatedTaskCompletionSource.TrySetCanceled();
                // Clearing removes every filter held by the two nodes, not only the two this
                // method adds, so a late winAnimationComplete or winAddedToastCompleted event no
                // longer runs the callbacks.
                ClearMagicStatesAndWinAddedFilters();
            }))
            {
                // In the upgraded case no wheel filter is added, so the wedge count is left
                // unchanged. numberOfWedges is ignored.
                if (isUpgradedWin)
                {
                    SetWinUpgradedToast(winAmount);
                }
                else
                {
                    SetWinAddedToast(winAmount);
                    // The wedge fill waits for the magic node's winAnimationComplete event rather
                    // than running immediately, so the wheel changes only after that animation
                    // ends.
                    _magicStates.AddFilterOnce("winAnimationComplete", () =>
                    {
                        // The token may be cancelled before this filter runs. In that case the
                        // wheel is left as it was.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        // Out-of-range counts are dropped silently by SetFilledWheelWedges. For
                        // example, 9 or -1 sends no event.
                        SetFilledWheelWedgesAnimated(numberOfWedges);
                    });
                }

                // TrySetResult is used because the token callback may already have cancelled the
                // source. A second attempt to finish it then does nothing.
                _winAddedToast.AddFilterOnce("winAddedToastCompleted", () => winAccumulatedTaskCompletionSource.TrySetResult());

                // Coins come first. The toast completion is awaited only after ShowFlyingCoins
                // returns, even if the toast event fired earlier, since the source keeps its
                // result.
                await ShowFlyingCoins(cancellationToken);
                await winAccumulatedTaskCompletionSource.Task;
            }
        }

        /// <summary>
        /// Cancellation path only: wipes every event filter on both nodes. This empties both filter
        /// collections completely.
        /// </summary>
        private void ClearMagicStatesAndWinAddedFilters()
        {
            _magicStates.EventFilters.Clear();
            _winAddedToast.EventFilters.Clear();
        }

        /// <summary>
        /// Writes the short-notation amount before sending the upgraded tip state. It differs from
        /// SetWinAddedToast only in that state.
        /// </summary>
        private void SetWinUpgradedToast(long winAmount)
        {
            _winAmount.TextRenderer.Text = winAmount.ToShortNotation("0.#");
            TipAmountStates_Upgraded();
        }

        /// <summary>
        /// Same text formatting as the upgraded toast, followed by the added tip state.
        /// </summary>
        private void SetWinAddedToast(long winAmount)
        {
            _winAmount.TextRenderer.Text = winAmount.ToShortNotation("0.#");
            TipAmountStates_Added();
        }

        /// <summary>
        /// Each bubble method selects one text variant and then shows the tooltip. The text event
        /// is sent first, so the tooltip opens with the chosen text.
        /// </summary>
        public void ShowBubbleKeepUpgradingYourWins()
        {
            TextStates_Text1();
            TooltipStates_Show();
        }

        public void ShowDontMissChanceToWin()
        {
            TextStates_Text2();
            TooltipStates_Show();
        }

        /// <summary>
        /// Uses text3; only the text state sent differs from the other bubble methods.
        /// </summary>
        public void ShowDontMissOut()
        {
            TextStates_Text3();
            TooltipStates_Show();
        }

        public void ShowDontMissGreatWin()
        {
            TextStates_Text4();
            TooltipStates_Show();
        }

        /// <summary>
        /// Uses text5, sent through the same two synchronous events as the other bubble methods.
        /// </summary>
        public void ShowYourTimeIsUp()
        {
            TextStates_Text5();
            TooltipStates_Show();
        }

        /// <summary>
        /// Unlike the other bubble methods, this returns the awaitable result of posting Show to
        /// the tooltip, so the caller can wait on it and cancel it.
        /// </summary>
        public Task DontWorryBeBackSoon(CancellationToken cancellationToken)
        {
            TextStates_Text6();
            return _tooltipStates.PostStateMachineEventAsync(States.Show, cancellationToken);
        }

        /// <summary>
        /// Same pattern as DontWorryBeBackSoon with text7 selected.
        /// </summary>
        public Task SeeYouNextTime(CancellationToken cancellationToken)
        {
            TextStates_Text7();
            return _tooltipStates.PostStateMachineEventAsync(States.Show, cancellationToken);
        }

        /// <summary>
        /// Reached only from the wheel filter in ShowNewWinAccumulated. It uses the animated table.
        /// </summary>
        private void SetFilledWheelWedgesAnimated(int numberOfFilledWedges)
        {
            SetFilledWheelWedges(numberOfFilledWedges, _wedgeStates);
        }

        /// <summary>
        /// Sets the wheel directly without waiting on any animation event. It uses the static
        /// table, which shares entries 0 and 1 with the animated one.
        /// </summary>
        public void SetFilledWheelWedgesStatic(int numberOfFilledWedges)
        {
            SetFilledWheelWedges(numberOfFilledWedges, _wedgeStatesStatic);
        }

        /// <summary>
        /// Picks the event by index. For example, 3 sends wedge3 from the animated table or
        /// wedge3_Static from the static one. Both tables hold nine entries, so valid counts run
        /// from 0 to 8.
        /// </summary>
        private void SetFilledWheelWedges(int numberOfFilledWedges, Action[] wedges)
        {
            // A negative count or one of nine or more returns without sending anything, so callers
            // get no error for bad counts.
            if (numberOfFilledWedges < 0 || numberOfFilledWedges >= wedges.Length)
            {
                return;
            }

            wedges[numberOfFilledWedges]();
        }

        /// <summary>
        /// Also awaited inside ShowNewWinAccumulated with the same token, so calling it separately
        /// replays the coins on its own.
        /// </summary>
        public Task ShowFlyingCoins(CancellationToken cancellationToken)
        {
            return _flyingCoinsStates.PostStateMachineEventAsync(States.Show, cancellationToken);
        }

        /// <summary>
        /// Shows the timer with the static timer animation. The showTimerStates node is left
        /// untouched, unlike in ShowDecliningTimer.
        /// </summary>
        public void ShowActiveTimer()
        {
            TimerAnimationStates_TimerStatic();
            SpinBtnStates_ShowTimer();
        }

        /// <summary>
        /// Sets the grace state and shows the timer before starting the spin animation. The last
        /// step reuses ShowSpinTimerAnimation.
        /// </summary>
        public void ShowDecliningTimer()
        {
            ShowTimerStates_Grace();
            SpinBtnStates_ShowTimer();

            ShowSpinTimerAnimation();
        }

        public void ShowSpinTimerAnimation()
        {
            TimerAnimationStates_TimerSpin();
        }

        /// <summary>
        /// Sends staticTimer to the spin button machine and staticSpin to the timer animation, with
        /// no transition from showTimer.
        /// </summary>
        public void ShowStaticSpin()
        {
            SpinBtnStates_StaticTimer();
            TimerAnimationStates_StaticSpin();
        }

        /// <summary>
        /// Empties the timer animation and hides the spin button together. HideTimer below does
        /// only the second.
        /// </summary>
        public void HideSpinAndTimer()
        {
            TimerAnimationStates_Empty();
            SpinBtnStates_Hide();
        }

        /// <summary>
        /// Sends hide to the spin button machine only. timerAnimationStates keeps whatever state it
        /// was in.
        /// </summary>
        public void HideTimer()
        {
            SpinBtnStates_Hide();
        }

        /// <summary>
        /// The outro is posted to the teaserIcon node and can be awaited. teaserContent and the
        /// tooltip are not reset here.
        /// </summary>
        public Task HideLuluTeaserWithOutroAnimation(CancellationToken cancellationToken)
        {
            return _teaserIcon.PostStateMachineEventAsync(States.OutroLulu, cancellationToken);
        }

        /// <summary>
        /// Restarts five animation machines: magic, flying coins, hand, wheel and Lulu animation.
        /// Tooltip, toast, timer and wheel wedge machines keep their current states.
        /// </summary>
        public void ResetTeaserAnimations()
        {
            _magicStates.RestartStateMachine();
            _flyingCoinsStates.RestartStateMachine();
            _luluHandStates.RestartStateMachine();
            _wheelAnimStates.RestartStateMachine();
            _luluAnimStates.RestartStateMachine();
        }

        #region States
        /// <summary>
        /// Event names sent to the scene's state machines. They must match the scene exactly,
        /// including case, which is mixed here ("Activate" against "empty"). Several names, such as
        /// Empty, Show, Hide, Up and Static, are shared across different nodes.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Activate = "Activate";
            public const string ShowLulu = "ShowLulu";
            public const string HideLulu = "HideLulu";
            public const string StaticLulu = "StaticLulu";
            public const string OutroLulu = "OutroLulu";
            public const string IntroLuluTeaser = "introLuluTeaser";
            public const string StaticLuluTeaser = "staticLuluTeaser";
            public const string OutroLuluTeaser = "outroLuluTeaser";
            public const string IdleDown = "idleDown";
            public const string Appear = "appear";
            public const string Hide = "hide";
            public const string ShowTimer = "showTimer";
            public const string StaticTimer = "staticTimer";
            public const string OutroTimer = "outroTimer";
            public const string TimerStatic = "timerStatic";
            public const string TimerSpin = "timerSpin";
            public const string StaticSpin = "staticSpin";
            public const string Active = "active";
            public const string Grace = "grace";
            public const string Up = "up";
            public const string YesSound = "yesSound";
            public const string NoSound = "noSound";
            public const string IntroWheelTeaser = "introWheelTeaser";
            public const string StaticWheelTeaser = "staticWheelTeaser";
            public const string OutroWheelTeaser = "outroWheelTeaser";
            public const string Static = "static";
            public const string Anim = "anim";
            public const string Wedge0 = "wedge0";
            public const string Wedge1 = "wedge1";
            public const string Wedge2 = "wedge2";
            public const string Wedge2Static = "wedge2_Static";
            public const string Wedge3 = "wedge3";
            public const string Wedge3Static = "wedge3_Static";
            public const string Wedge4 = "wedge4";
            public const string Wedge4Static = "wedge4_Static";
            public const string Wedge5 = "wedge5";
            public const string Wedge5Static = "wedge5_Static";
            public const string Wedge6 = "wedge6";
            public const string Wedge6Static = "wedge6_Static";
            public const string Wedge7 = "wedge7";
            public const string Wedge7Static = "wedge7_Static";
            public const string Wedge8 = "wedge8";
            public const string Wedge8Static = "wedge8_Static";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Show = "show";
            public const string Added = "added";
            public const string Upgraded = "upgraded";
            public const string Text1 = "text1";
            public const string Text2 = "text2";
            public const string Text3 = "text3";
            public const string Text4 = "text4";
            public const string Text5 = "text5";
            public const string Text6 = "text6";
            public const string Text7 = "text7";
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each wrapper sends one event synchronously through the node's StateMachine. Only the few
        /// callers that need to wait use PostStateMachineEventAsync instead.
        /// </summary>
        public void TeaserContent_Empty() { _teaserContent.StateMachine.SendEvent(States.Empty); }
        public void TeaserContent_Activate() { _teaserContent.StateMachine.SendEvent(States.Activate); }
        public void TeaserIcon_ShowLulu() { _teaserIcon.StateMachine.SendEvent(States.ShowLulu); }
        public void TeaserIcon_HideLulu() { _teaserIcon.StateMachine.SendEvent(States.HideLulu); }
        public void TeaserIcon_StaticLulu() { _teaserIcon.StateMachine.SendEvent(States.StaticLulu); }
        public void TeaserIcon_OutroLulu() { _teaserIcon.StateMachine.SendEvent(States.OutroLulu); }
        public void LuluAnimStates_IntroLuluTeaser() { _luluAnimStates.StateMachine.SendEvent(States.IntroLuluTeaser); }
        public void LuluAnimStates_StaticLuluTeaser() { _luluAnimStates.StateMachine.SendEvent(States.StaticLuluTeaser); }
        public void LuluAnimStates_OutroLuluTeaser() { _luluAnimStates.StateMachine.SendEvent(States.OutroLuluTeaser); }
        public void LuluStatesMachine_IdleDown() { _luluStatesMachine.StateMachine.SendEvent(States.IdleDown); }
        public void LuluStatesMachine_Appear() { _luluStatesMachine.StateMachine.SendEvent(States.Appear); }
        public void SpinBtnStates_Hide() { _spinBtnStates.StateMachine.SendEvent(States.Hide); }
        public void SpinBtnStates_ShowTimer() { _spinBtnStates.StateMachine.SendEvent(States.ShowTimer); }
        public void SpinBtnStates_StaticTimer() { _spinBtnStates.StateMachine.SendEvent(States.StaticTimer); }
        public void SpinBtnStates_OutroTimer() { _spinBtnStates.StateMachine.SendEvent(States.OutroTimer); }
        public void TimerAnimationStates_Empty() { _timerAnimationStates.StateMachine.SendEvent(States.Empty); }
        public void TimerAnimationStates_TimerStatic() { _timerAnimationStates.StateMachine.SendEvent(States.TimerStatic); }
        public void TimerAnimationStates_TimerSpin() { _timerAnimationStates.StateMachine.SendEvent(States.TimerSpin); }
        public void TimerAnimationStates_StaticSpin() { _timerAnimationStates.StateMachine.SendEvent(States.StaticSpin); }
        public void ShowTimerStates_Active() { _showTimerStates.StateMachine.SendEvent(States.Active); }
        public void ShowTimerStates_Grace() { _showTimerStates.StateMachine.SendEvent(States.Grace); }
        public void TimerBtn_Up() { _timerBtn.StateMachine.SendEvent(States.Up); }
        public void SpinBtn_Up() { _spinBtn.StateMachine.SendEvent(States.Up); }
        public void SpinBtnSound_YesSound() { _spinBtnSound.StateMachine.SendEvent(States.YesSound); }
        public void SpinBtnSound_NoSound() { _spinBtnSound.StateMachine.SendEvent(States.NoSound); }
        public void WheelAnimStates_IntroWheelTeaser() { _wheelAnimStates.StateMachine.SendEvent(States.IntroWheelTeaser); }
        public void WheelAnimStates_StaticWheelTeaser() { _wheelAnimStates.StateMachine.SendEvent(States.StaticWheelTeaser); }
        public void WheelAnimStates_OutroWheelTeaser() { _wheelAnimStates.StateMachine.SendEvent(States.OutroWheelTeaser); }
        public void WheelAnimationStates_Static() { _wheelAnimationStates.StateMachine.SendEvent(States.Static); }
        public void WheelAnimationStates_Anim() { _wheelAnimationStates.StateMachine.SendEvent(States.Anim); }
        /// <summary>
        /// The wedge wrappers are what the two tables built in the constructor point to, so
        /// renaming or removing one changes those tables too.
        /// </summary>
        public void WheelMachineStates_Wedge0() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge0); }
        public void WheelMachineStates_Wedge1() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge1); }
        public void WheelMachineStates_Wedge2() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge2); }
        public void WheelMachineStates_Wedge2Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge2Static); }
        public void WheelMachineStates_Wedge3() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge3); }
        public void WheelMachineStates_Wedge3Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge3Static); }
        public void WheelMachineStates_Wedge4() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge4); }
        public void WheelMachineStates_Wedge4Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge4Static); }
        public void WheelMachineStates_Wedge5() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge5); }
        public void WheelMachineStates_Wedge5Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge5Static); }
        public void WheelMachineStates_Wedge6() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge6); }
        public void WheelMachineStates_Wedge6Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge6Static); }
        public void WheelMachineStates_Wedge7() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge7); }
        public void WheelMachineStates_Wedge7Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge7Static); }
        public void WheelMachineStates_Wedge8() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge8); }
        public void WheelMachineStates_Wedge8Static() { _wheelMachineStates.StateMachine.SendEvent(States.Wedge8Static); }
        public void LogoStates_Intro() { _logoStates.StateMachine.SendEvent(States.Intro); }
        public void LogoStates_Static() { _logoStates.StateMachine.SendEvent(States.Static); }
        public void LogoStates_Outro() { _logoStates.StateMachine.SendEvent(States.Outro); }
        public void LuluHandStates_Empty() { _luluHandStates.StateMachine.SendEvent(States.Empty); }
        public void LuluHandStates_Appear() { _luluHandStates.StateMachine.SendEvent(States.Appear); }
        public void FlyingCoinsStates_Empty() { _flyingCoinsStates.StateMachine.SendEvent(States.Empty); }
        public void FlyingCoinsStates_Show() { _flyingCoinsStates.StateMachine.SendEvent(States.Show); }
        public void MagicStates_Hide() { _magicStates.StateMachine.SendEvent(States.Hide); }
        public void MagicStates_Show() { _magicStates.StateMachine.SendEvent(States.Show); }
        public void WinAddedToast_Hide() { _winAddedToast.StateMachine.SendEvent(States.Hide); }
        public void WinAddedToast_Show() { _winAddedToast.StateMachine.SendEvent(States.Show); }
        public void TipAmountStates_Added() { _tipAmountStates.StateMachine.SendEvent(States.Added); }
        public void TipAmountStates_Upgraded() { _tipAmountStates.StateMachine.SendEvent(States.Upgraded); }
        public void TeaserBtn_Up() { _teaserBtn.StateMachine.SendEvent(States.Up); }
        public void TooltipStates_Empty() { _tooltipStates.StateMachine.SendEvent(States.Empty); }
        public void TooltipStates_Show() { _tooltipStates.StateMachine.SendEvent(States.Show); }
        public void TooltipStates_Hide() { _tooltipStates.StateMachine.SendEvent(States.Hide); }
        public void TextStates_Text1() { _textStates.StateMachine.SendEvent(States.Text1); }
        public void TextStates_Text2() { _textStates.StateMachine.SendEvent(States.Text2); }
        public void TextStates_Text3() { _textStates.StateMachine.SendEvent(States.Text3); }
        public void TextStates_Text4() { _textStates.StateMachine.SendEvent(States.Text4); }
        public void TextStates_Text5() { _textStates.StateMachine.SendEvent(States.Text5); }
        public void TextStates_Text6() { _textStates.StateMachine.SendEvent(States.Text6); }
        public void TextStates_Text7() { _textStates.StateMachine.SendEvent(States.Text7); }
        public void TooltipBtn_Up() { _tooltipBtn.StateMachine.SendEvent(States.Up); }
        #endregion

        /// <summary>
        /// Indexed by filled-wedge count in SetFilledWheelWedges, with animated events in this
        /// table and static events in the next.
        /// </summary>
        private readonly Action[] _wedgeStates;
        private readonly Action[] _wedgeStatesStatic;
        /// <summary>
        /// The scene nodes below stay null until InitializeComponents assigns them. Every event
        /// wrapper and event accessor depends on that having happened.
        /// </summary>
        protected ControlNode _teaserContent;
        protected ControlNode _teaserIcon;
        protected ControlNode _winAddedToast;
        protected ButtonNode _teaserBtn;
        protected ControlNode _tooltipStates;
        protected ControlNode _luluAnimStates;
        protected ControlNode _spinBtnStates;
        protected ControlNode _wheelAnimStates;
        protected ControlNode _logoStates;
        protected ControlNode _luluHandStates;
        protected ControlNode _flyingCoinsStates;
        protected ControlNode _magicStates;
        protected ControlNode _tipAmountStates;
        protected BitmapTextNode _winAmount;
        protected ControlNode _textStates;
        protected ButtonNode _tooltipBtn;
        protected ControlNode _luluStatesMachine;
        protected ControlNode _timerAnimationStates;
        protected ControlNode _wheelAnimationStates;
        protected ContainerNode _appear;
        protected ControlNode _showTimerStates;
        protected ButtonNode _timerBtn;
        protected ButtonNode _spinBtn;
        protected ControlNode _spinBtnSound;
        protected ControlNode _wheelMachineStates;
        /// <summary>
        /// The timer digit nodes live under showTimerStates and reach the base class only through
        /// the three overrides below.
        /// </summary>
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;

        /// <summary>
        /// The base class reads these properties. They return null until InitializeComponents has
        /// run.
        /// </summary>
        protected override AbstractTextRendererNode TimerHours => _hours;
        protected override AbstractTextRendererNode TimerMinutes => _minutes;
        protected override AbstractTextRendererNode TimerSeconds => _seconds;

        /// <summary>
        /// The lookups are ordered so that each parent node is assigned before its children are
        /// searched under it. Moving a line above its parent's lookup would search under a null
        /// node. The base method is called last, after every field, including the timer text nodes,
        /// is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // teaserContent is the only lookup made on the root scene object. Every other node is
            // found under it, directly or through nested parents.
            _teaserContent = _sceneObject.FindById<ControlNode>("teaserContent");
            _teaserIcon = _teaserContent.FindById<ControlNode>("teaserIcon");
            _winAddedToast = _teaserContent.FindById<ControlNode>("winAddedToast");
            _teaserBtn = _teaserContent.FindById<ButtonNode>("teaserBtn");
            _tooltipStates = _teaserContent.FindById<ControlNode>("tooltipStates");
            _luluAnimStates = _teaserIcon.FindById<ControlNode>("luluAnimStates");
            _spinBtnStates = _teaserIcon.FindById<ControlNode>("spinBtnStates");
            _wheelAnimStates = _teaserIcon.FindById<ControlNode>("wheelAnimStates");
            _logoStates = _teaserIcon.FindById<ControlNode>("logoStates");
            _luluHandStates = _teaserIcon.FindById<ControlNode>("luluHandStates");
            _flyingCoinsStates = _teaserIcon.FindById<ControlNode>("flyingCoinsStates");
            _magicStates = _teaserIcon.FindById<ControlNode>("magicStates");
            // The toast's tip state and amount text are searched for only inside winAddedToast,
            // not across the whole scene.
            _tipAmountStates = _winAddedToast.FindById<ControlNode>("tipAmountStates");
            _winAmount = _winAddedToast.FindById<BitmapTextNode>("winAmount");
            _textStates = _tooltipStates.FindById<ControlNode>("textStates");
            _tooltipBtn = _tooltipStates.FindById<ButtonNode>("tooltipBtn");
            _luluStatesMachine = _luluAnimStates.FindById<ControlNode>("luluStatesMachine");
            // The timer chain goes spinBtnStates, then timerAnimationStates, then showTimerStates,
            // then the digit text nodes further down.
            _timerAnimationStates = _spinBtnStates.FindById<ControlNode>("timerAnimationStates");
            _wheelAnimationStates = _wheelAnimStates.FindById<ControlNode>("wheelAnimationStates");
            _appear = _luluStatesMachine.FindById<ContainerNode>("appear");
            _showTimerStates = _timerAnimationStates.FindById<ControlNode>("showTimerStates");
            _timerBtn = _timerAnimationStates.FindById<ButtonNode>("timerBtn");
            _spinBtn = _timerAnimationStates.FindById<ButtonNode>("spinBtn");
            _spinBtnSound = _timerAnimationStates.FindById<ControlNode>("spinBtnSound");
            _wheelMachineStates = _wheelAnimationStates.FindById<ControlNode>("wheelMachineStates");
            // These three nodes are the ones returned by TimerHours, TimerMinutes and
            // TimerSeconds.
            _hours = _showTimerStates.FindById<BitmapTextNode>("hours");
            _minutes = _showTimerStates.FindById<BitmapTextNode>("minutes");
            _seconds = _showTimerStates.FindById<BitmapTextNode>("seconds");

            base.InitializeComponents();
        }
    }
}
