/*
 * Binds the scene object named by the SceneResource attribute to typed node fields and drives its
 * nested animation state machines by sending them named events. InitializeComponents finds each
 * node by id under a parent found before it; OnInitialize then uses those fields to route button
 * clicks to public events, listen for a progress-bar event on the panel, and fill PanelAnimations,
 * so the fields must be assigned before OnInitialize runs. The other methods write score, count,
 * timer and flag text into bitmap text nodes and move the panel, logo, toaster, notification and
 * timer machines between states. The only state of its own is _timerStateSwitched, which limits
 * the hourly/red timer switch to once until ResetTimerState or the panel's progress-bar event
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Legions.Interfaces;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions
{
    /// <summary>
    /// The attribute names the scene file this control is built from; the ids looked up in
    /// InitializeComponents must exist in that scene object.
    /// </summary>
    [SceneResource("Legions/LegionsWidgetPopup/legions.object")]
    public class LegionsWidgetContentUiControl : UiControl, ILegionsWidgetContentUiControl
    {
        /// <summary>
        /// Holds the event names that the send methods further down pass as literals; a value must
        /// match the event name in the scene's state machine exactly, character for character.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            /// <summary>
            /// Distinct from Default above: LogoStates_Defult sends exactly this spelling to the
            /// logoStates machine.
            /// </summary>
            public const string Defult = "defult";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Regular = "regular";
            public const string ShowLogo = "showLogo";
            public const string ShowLogoSm = "showLogoSm";
            public const string ShowLogoFM = "showLogoFM";
            public const string Up = "up";
            public const string TurnOn = "turnOn";
            public const string ShowStar = "showStar";
            public const string BtnJoin = "btnJoin";
            public const string BtnClaim = "btnClaim";
            public const string ScorePointsIntro = "scorePointsIntro";
            public const string ScorePointsOutro = "scorePointsOutro";
            public const string ScorePoints = "scorePoints";
            public const string ScorePointsStatic = "scorePointsStatic";
            public const string Ended = "ended";
            public const string Flow1 = "flow1";
            public const string Flow2 = "flow2";
            public const string Flow3 = "flow3";
            public const string Flow4 = "flow4";
            public const string Flow5 = "flow5";
            public const string ProgressBarIntroFlow = "progressBarIntroFlow";
            public const string ProgressBarOutroFlow = "progressBarOutroFlow";
            public const string TimerIntroFlow = "timerIntroFlow";
            public const string TimerOutroFlow = "timerOutroFlow";
            public const string GetFlagsToWinIntroFlow = "getFlagsToWinIntroFlow";
            public const string GetFlagsToWinOutroFlow = "getFlagsToWinOutroFlow";
            public const string ProgressBarStatic = "progressBarStatic";
            public const string ProgressBarAnimFinished = "progressBarAnimFinished";
            public const string Hourly = "hourly";
            public const string Daily = "daily";
            public const string Red = "red";
            public const string Active = "active";
            /// <summary>
            /// Unlike the other values this one contains an underscore; Dots_StopAnim sends the
            /// same string.
            /// </summary>
            public const string StopAnim = "stop_anim";
        }

        /// <summary>
        /// False until UpdateTimer first sees less than one whole hour left; set by CheckTimerState
        /// and cleared by ResetTimerState and by OnScoreUpdateAnimationFinished.
        /// </summary>
        private bool _timerStateSwitched;

        // -------------- Управляемые объекты --------------
        protected ControlNode _toasterAnim;
        protected ControlNode _heightWidget;
        protected ControlNode _containerWidget;
        protected ControlNode _animSKU;
        protected ContainerNode _toasterHolder;
        protected ControlNode _logoStates;
        protected ControlNode _bottomStates;
        protected ContainerNode _icon6Holder;
        protected ContainerNode _icon5Holder;
        protected ContainerNode _icon4Holder;
        protected ContainerNode _icon3Holder;
        protected ContainerNode _icon2Holder;
        protected ContainerNode _icon1Holder;
        protected ControlNode _getSKU;
        protected ControlNode _panelStates;
        protected ControlNode _logoMahine;
        protected ControlNode _notificationMachine;
        protected ControlNode _starMachine;
        protected ButtonNode _btnJoin;
        protected ButtonNode _btnClaim;
        protected LinearLayoutGroupNode _extraSP;
        protected LinearLayoutGroupNode _commonAmountSP;
        protected ControlNode _flow;
        protected ButtonNode _btnLogo;
        protected ContainerNode _logoHolder;
        protected ContainerNode _logoSMHolder;
        protected ContainerNode _logoFMHolder;
        protected BitmapTextNode _amountMilestone;
        protected BitmapTextNode _valueSKU;
        protected ContainerNode _iconPanelHolder;
        protected BitmapTextNode _amountSP;
        protected ContainerNode _iconPanelSHolder;
        /// <summary>
        /// Parent node of _progressBar; InitializeComponents looks the bar up inside it.
        /// </summary>
        protected ContainerNode _pb;
        protected ControlNode _timerMachine;
        protected LinearLayoutGroupNode _getFlagsToWin_LN;
        protected ProgressBarNode _progressBar;
        protected ControlNode _hourlyColor;
        protected ControlNode _dailyColor;
        protected ContainerNode _iconPanelHolderNewI;
        protected BitmapTextNode _valueGetFlagsToWin;
        protected MaskTextureNode _progressStates;
        protected BitmapTextNode _hourlyHours;
        protected BitmapTextNode _hourlyMinutes;
        protected BitmapTextNode _hourlySeconds;
        protected ControlNode _dots;
        protected BitmapTextNode _dailyDays;
        /// <summary>
        /// Getter-only properties expose the resolved containers to callers while the fields stay
        /// protected; they return whatever InitializeComponents stored.
        /// </summary>
        public ContainerNode ToasterContainer => _toasterHolder;
        public ContainerNode LogoHolder => _logoHolder;
        public ContainerNode LogoFMHolder => _logoFMHolder;
        public ContainerNode LogoSMHolder => _logoSMHolder;
        public ContainerNode IconProgressHolder => _iconPanelHolder;
        public ContainerNode IconStaticHolder => _iconPanelSHolder;
        public ContainerNode Icon1Holder => _icon1Holder;
        public ContainerNode Icon2Holder => _icon2Holder;
        public ContainerNode Icon3Holder => _icon3Holder;
        public ContainerNode Icon4Holder => _icon4Holder;
        public ContainerNode Icon5Holder => _icon5Holder;
        public ContainerNode Icon6Holder => _icon6Holder;
        public ContainerNode IconSkuHolder => _iconPanelHolderNewI;

        /// <summary>
        /// Raised when _btnLogo is clicked, through the handler attached in OnInitialize.
        /// </summary>
        public event Action OnWidgetClick;

        /// <summary>
        /// Raised when _btnClaim is clicked.
        /// </summary>
        public event Action OnClaimButtonClick;

        /// <summary>
        /// Raised when _btnJoin is clicked.
        /// </summary>
        public event Action OnJoinButtonClick;

        /// <summary>
        /// Raised when the panelStates machine emits the "inStateProgressBarAnimFinished" event,
        /// just before the timer flag is cleared.
        /// </summary>
        public event Action ScoreUpdateAnimationFinished;

        /// <summary>
        /// Filled with four entries in OnInitialize; callers invoke the Action for a given enum
        /// value to send the matching flow event to panelStates. The reference is readonly but the
        /// dictionary itself can still be changed.
        /// </summary>
        public readonly Dictionary<LegionsWidgetPanelAnimations, Action> PanelAnimations = new Dictionary<LegionsWidgetPanelAnimations, Action>();

        /// <summary>
        /// Passes the root node to the base control; all node lookup happens later in
        /// InitializeComponents.
        /// </summary>
        public LegionsWidgetContentUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // Base initialization runs first, before any click handler or event filter is
            // attached.
            base.OnInitialize();

            // Each lambda reads the event when the click happens, so subscribers added after
            // initialization still receive it, and the null-conditional call does nothing when
            // there are none.
            _btnLogo.Clicked += () => OnWidgetClick?.Invoke();
            _btnClaim.Clicked += () => OnClaimButtonClick?.Invoke();
            _btnJoin.Clicked += () => OnJoinButtonClick?.Invoke();

            // Calls OnScoreUpdateAnimationFinished whenever the panelStates node emits an event
            // with this exact name.
            _panelStates.EventFilters.Add(new EventFilterByEventName("inStateProgressBarAnimFinished", OnScoreUpdateAnimationFinished));

            // Only these four keys are added, and Flow5 has no entry; Dictionary.Add throws
            // ArgumentException if a key is already present, so these lines must run only once per
            // instance.
            PanelAnimations.Add(LegionsWidgetPanelAnimations.ProgressBarAndTimer, PanelStates_Flow1);
            PanelAnimations.Add(LegionsWidgetPanelAnimations.ProgressBarAndMovingText, PanelStates_Flow2);
            PanelAnimations.Add(LegionsWidgetPanelAnimations.All, PanelStates_Flow3);
            PanelAnimations.Add(LegionsWidgetPanelAnimations.ProgressBar, PanelStates_Flow4);
        }

        /// <summary>
        /// Writes "+" followed by the ToCommaSeparatedString form of winAmount into _valueSKU
        /// before animating, so the text is already in place when animSKU shows. The two posts are
        /// awaited one after the other, so "scorePointsOutro" is posted to panelStates only after
        /// the animSKU "show" task completes; the same token is passed to both.
        /// </summary>
        public async Task ShowScoreupdateAnimationAsync(long winAmount, CancellationToken cancellationToken)
        {
            _valueSKU.TextRenderer.Text = "+" + winAmount.ToCommaSeparatedString();

            await _animSKU.PostStateMachineEventAsync("show", cancellationToken);
            await _panelStates.PostStateMachineEventAsync("scorePointsOutro", cancellationToken);
        }

        /// <summary>
        /// Writes the score text first, then returns the posting task without awaiting it, so the
        /// caller decides when the "scorePoints" transition is waited for.
        /// </summary>
        public Task ShowUserScoreAsync(long score, CancellationToken cancellationToken)
        {
            _amountSP.TextRenderer.Text = "+" + score.ToCommaSeparatedString();

            return _panelStates.PostStateMachineEventAsync("scorePoints", cancellationToken);
        }

        /// <summary>
        /// Writes both score texts at once with no state change, for example to correct values
        /// while an animation is already running.
        /// </summary>
        public void UpdateScoreUpdateAnimation(long winAmount, long score)
        {
            _valueSKU.TextRenderer.Text = "+" + winAmount.ToCommaSeparatedString();
            _amountSP.TextRenderer.Text = "+" + score.ToCommaSeparatedString();
        }

        /// <summary>
        /// Updates only the _amountSP text, leaving _valueSKU and all machine states as they are.
        /// </summary>
        public void ShowPreviousScore(long previousScore)
        {
            _amountSP.TextRenderer.Text = "+" + previousScore.ToCommaSeparatedString();
        }

        /// <summary>
        /// Returns the task from posting "show" to the toaster machine; ToasterInShowState checks
        /// for the same state name.
        /// </summary>
        public Task ShowToasterAnimationAsync(CancellationToken cancellationToken)
        {
            return _toasterAnim.PostStateMachineEventAsync("show", cancellationToken);
        }

        /// <summary>
        /// Passes 0, totalScore and targetScore straight to the bar's numeric model, with no checks
        /// on them here.
        /// </summary>
        public void UpdateProgressBar(long totalScore, long targetScore)
        {
            _progressBar.Numeric.SetValues(0, totalScore, targetScore);
        }
        /// <summary>
        /// Sends "flow4", the same event PanelAnimations maps to
        /// LegionsWidgetPanelAnimations.ProgressBar.
        /// </summary>
        public void SetProgressBarStaticState()
        {
            PanelStates_Flow4();
        }

        /// <summary>
        /// Sends "ended" to the panelStates machine.
        /// </summary>
        public void SetEndedPanelState()
        {
            PanelStates_Ended();
        }
        /// <summary>
        /// With a count of zero the notification machine goes to "default" and the method returns
        /// before the text is written, so the label keeps its last value. Any other count turns the
        /// notification on; counts 1 to 9 are shown as the number itself, for example 4 gives "4",
        /// and anything above 9, such as 12, is shown as "+9". A negative count also takes the
        /// turn-on path and is shown as written, for example "-3".
        /// </summary>
        public void UpdateNotificationsCount(int count)
        {
            if (count == 0)
            {
                NotificationMachine_Default();
                return;
            }

            NotificationMachine_TurnOn();

            if (count > 9)
            {
                _amountMilestone.TextRenderer.Text = "+9";
                return;
            }

            _amountMilestone.TextRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Chooses the logo state first (showLogoFM when finalMilestone is true, showLogoSm
        /// otherwise), then switches the panel to the claim button.
        /// </summary>
        public void SetCollectState(bool finalMilestone)
        {
            if (finalMilestone)
            {
                LogoMahine_ShowLogoFM();
            }
            else
            {
                LogoMahine_ShowLogoSm();
            }
            PanelStates_BtnClaim();
        }

        /// <summary>
        /// True only while the toaster machine's current state is named "show".
        /// </summary>
        public bool ToasterInShowState()
        {
            return _toasterAnim.IsInState("show");
        }

        /// <summary>
        /// The cast truncates TotalHours toward zero, so any span under one whole hour passes; for
        /// 0:59:30, TotalHours is about 0.99, the cast gives 0, and the texts become "00", "59" and
        /// "30". At 1:00:00 or more nothing is written, so the hourly labels keep their last
        /// values.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            if ((int) timeSpan.TotalHours < 1)
            {
                // Switches the timer to its hourly/red look on the first call below an hour; later
                // calls only refresh the digits.
                CheckTimerState();

                // In this branch the whole-hour count is 0 for a non-negative span, so the hours
                // label reads "00".
                _hourlyHours.TextRenderer.Text = $"{(int) timeSpan.TotalHours:00}";
                _hourlyMinutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
                _hourlySeconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
            }
        }

        /// <summary>
        /// After this the next UpdateTimer below an hour sends the hourly and red events again.
        /// </summary>
        public void ResetTimerState()
        {
            _timerStateSwitched = false;
        }

        /// <summary>
        /// Written with plain ToString, unlike the score texts, so no "+" prefix or
        /// ToCommaSeparatedString formatting is applied.
        /// </summary>
        public void SetMovingTextValue(long flagsNeeded)
        {
            _valueGetFlagsToWin.TextRenderer.Text = flagsNeeded.ToString();
        }

        /// <summary>
        /// The flag makes the two state events go out once, not on every timer tick.
        /// </summary>
        private void CheckTimerState()
        {
            if (!_timerStateSwitched)
            {
                TimerMachine_Hourly();

                HourlyColor_Red();
                _timerStateSwitched = true;
            }
        }

        /// <summary>
        /// Subscribers run before the flag is cleared; if one of them throws, the exception leaves
        /// the method before the assignment and the flag stays set.
        /// </summary>
        private void OnScoreUpdateAnimationFinished()
        {
            ScoreUpdateAnimationFinished?.Invoke();
            _timerStateSwitched = false;
        }
        // -------------- Автофункции --------------
        public void ToasterAnim_Default() => _toasterAnim.StateMachine.SendEvent("default");
        /// <summary>
        /// Each of these methods sends one fixed event through StateMachine.SendEvent and returns
        /// nothing to await, unlike the PostStateMachineEventAsync calls above, which return a
        /// Task.
        /// </summary>
        public void ToasterAnim_Show() => _toasterAnim.StateMachine.SendEvent("show");
        public void ToasterAnim_Hide() => _toasterAnim.StateMachine.SendEvent("hide");
        public void LogoStates_Defult() => _logoStates.StateMachine.SendEvent("defult");
        public void LogoStates_Intro() => _logoStates.StateMachine.SendEvent("intro");
        public void LogoStates_Static() => _logoStates.StateMachine.SendEvent("static");
        public void GetSKU_Regular() => _getSKU.StateMachine.SendEvent("regular");
        public void GetSKU_Show() => _getSKU.StateMachine.SendEvent("show");
        public void LogoMahine_ShowLogo() => _logoMahine.StateMachine.SendEvent("showLogo");
        public void LogoMahine_ShowLogoSm() => _logoMahine.StateMachine.SendEvent("showLogoSm");
        public void LogoMahine_ShowLogoFM() => _logoMahine.StateMachine.SendEvent("showLogoFM");
        public void BtnLogo_Up() => _btnLogo.StateMachine.SendEvent("up");
        public void NotificationMachine_Default() => _notificationMachine.StateMachine.SendEvent("default");
        public void NotificationMachine_TurnOn() => _notificationMachine.StateMachine.SendEvent("turnOn");
        public void StarMachine_Default() => _starMachine.StateMachine.SendEvent("default");
        public void StarMachine_ShowStar() => _starMachine.StateMachine.SendEvent("showStar");
        public void BottomStates_Default() => _bottomStates.StateMachine.SendEvent("default");
        public void BottomStates_Intro() => _bottomStates.StateMachine.SendEvent("intro");
        public void BottomStates_Static() => _bottomStates.StateMachine.SendEvent("static");
        public void PanelStates_Default() => _panelStates.StateMachine.SendEvent("default");
        public void PanelStates_BtnJoin() => _panelStates.StateMachine.SendEvent("btnJoin");
        public void PanelStates_BtnClaim() => _panelStates.StateMachine.SendEvent("btnClaim");
        public void PanelStates_ScorePointsIntro() => _panelStates.StateMachine.SendEvent("scorePointsIntro");
        public void PanelStates_ScorePointsOutro() => _panelStates.StateMachine.SendEvent("scorePointsOutro");
        public void PanelStates_ScorePoints() => _panelStates.StateMachine.SendEvent("scorePoints");
        public void PanelStates_ScorePointsStatic() => _panelStates.StateMachine.SendEvent("scorePointsStatic");
        public void PanelStates_Ended() => _panelStates.StateMachine.SendEvent("ended");
        /// <summary>
        /// Flow1 to Flow4 are the Actions stored in PanelAnimations; Flow4 is also used by
        /// SetProgressBarStaticState.
        /// </summary>
        public void PanelStates_Flow1() => _panelStates.StateMachine.SendEvent("flow1");
        public void PanelStates_Flow2() => _panelStates.StateMachine.SendEvent("flow2");
        public void PanelStates_Flow3() => _panelStates.StateMachine.SendEvent("flow3");
        public void PanelStates_Flow4() => _panelStates.StateMachine.SendEvent("flow4");
        public void PanelStates_Flow5() => _panelStates.StateMachine.SendEvent("flow5");
        public void BtnJoin_Up() => _btnJoin.StateMachine.SendEvent("up");
        public void BtnClaim_Up() => _btnClaim.StateMachine.SendEvent("up");
        public void Flow_ProgressBarIntroFlow() => _flow.StateMachine.SendEvent("progressBarIntroFlow");
        public void Flow_ProgressBarOutroFlow() => _flow.StateMachine.SendEvent("progressBarOutroFlow");
        public void Flow_TimerIntroFlow() => _flow.StateMachine.SendEvent("timerIntroFlow");
        public void Flow_TimerOutroFlow() => _flow.StateMachine.SendEvent("timerOutroFlow");
        public void Flow_GetFlagsToWinIntroFlow() => _flow.StateMachine.SendEvent("getFlagsToWinIntroFlow");
        public void Flow_GetFlagsToWinOutroFlow() => _flow.StateMachine.SendEvent("getFlagsToWinOutroFlow");
        public void Flow_ProgressBarStatic() => _flow.StateMachine.SendEvent("progressBarStatic");
        public void Flow_ProgressBarAnimFinished() => _flow.StateMachine.SendEvent("progressBarAnimFinished");
        /// <summary>
        /// Sent once per countdown by CheckTimerState, together with HourlyColor_Red.
        /// </summary>
        public void TimerMachine_Hourly() => _timerMachine.StateMachine.SendEvent("hourly");
        public void TimerMachine_Daily() => _timerMachine.StateMachine.SendEvent("daily");
        public void HourlyColor_Regular() => _hourlyColor.StateMachine.SendEvent("regular");
        public void HourlyColor_Red() => _hourlyColor.StateMachine.SendEvent("red");
        public void Dots_Active() => _dots.StateMachine.SendEvent("active");
        public void Dots_StopAnim() => _dots.StateMachine.SendEvent("stop_anim");
        public void AnimSKU_Hide() => _animSKU.StateMachine.SendEvent("hide");
        public void AnimSKU_Show() => _animSKU.StateMachine.SendEvent("show");

        /// <summary>
        /// Each lookup searches under a node found earlier, so the order matters: for example
        /// _toasterHolder needs _toasterAnim, and _hourlyHours needs _timerMachine and then
        /// _hourlyColor. Moving a line above the one that finds its parent would make it search
        /// under a field that is still null.
        /// </summary>
        protected override void InitializeComponents()
        {
            _toasterAnim = _sceneObject.FindById<ControlNode>("toasterAnim");
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _containerWidget = _sceneObject.FindById<ControlNode>("containerWidget");
            _animSKU = _sceneObject.FindById<ControlNode>("animSKU");
            _toasterHolder = _toasterAnim.FindById<ContainerNode>("toasterHolder");
            _logoStates = _containerWidget.FindById<ControlNode>("logoStates");
            _bottomStates = _containerWidget.FindById<ControlNode>("bottomStates");
            _icon6Holder = _animSKU.FindById<ContainerNode>("icon6Holder");
            _icon5Holder = _animSKU.FindById<ContainerNode>("icon5Holder");
            _icon4Holder = _animSKU.FindById<ContainerNode>("icon4Holder");
            _icon3Holder = _animSKU.FindById<ContainerNode>("icon3Holder");
            _icon2Holder = _animSKU.FindById<ContainerNode>("icon2Holder");
            _icon1Holder = _animSKU.FindById<ContainerNode>("icon1Holder");
            _getSKU = _logoStates.FindById<ControlNode>("getSKU");
            _panelStates = _bottomStates.FindById<ControlNode>("panelStates");
            _logoMahine = _getSKU.FindById<ControlNode>("logoMahine");
            _notificationMachine = _getSKU.FindById<ControlNode>("notificationMachine");
            _starMachine = _getSKU.FindById<ControlNode>("starMachine");
            _btnJoin = _panelStates.FindById<ButtonNode>("btnJoin");
            _btnClaim = _panelStates.FindById<ButtonNode>("btnClaim");
            _extraSP = _panelStates.FindById<LinearLayoutGroupNode>("extraSP");
            _commonAmountSP = _panelStates.FindById<LinearLayoutGroupNode>("commonAmountSP");
            _flow = _panelStates.FindById<ControlNode>("flow");
            _btnLogo = _logoMahine.FindById<ButtonNode>("btnLogo");
            _logoHolder = _logoMahine.FindById<ContainerNode>("logoHolder");
            _logoSMHolder = _logoMahine.FindById<ContainerNode>("logoSMHolder");
            _logoFMHolder = _logoMahine.FindById<ContainerNode>("logoFMHolder");
            _amountMilestone = _notificationMachine.FindById<BitmapTextNode>("amountMilestone");
            _valueSKU = _extraSP.FindById<BitmapTextNode>("valueSKU");
            _iconPanelHolder = _extraSP.FindById<ContainerNode>("iconPanelHolder");
            _amountSP = _commonAmountSP.FindById<BitmapTextNode>("amountSP");
            _iconPanelSHolder = _commonAmountSP.FindById<ContainerNode>("iconPanelSHolder");
            _pb = _flow.FindById<ContainerNode>("pb");
            _timerMachine = _flow.FindById<ControlNode>("timerMachine");
            _getFlagsToWin_LN = _flow.FindById<LinearLayoutGroupNode>("getFlagsToWin_LN");
            _progressBar = _pb.FindById<ProgressBarNode>("progressBar");
            // These ids are capitalised, unlike most others here; they must match the scene object
            // exactly.
            _hourlyColor = _timerMachine.FindById<ControlNode>("HourlyColor");
            _dailyColor = _timerMachine.FindById<ControlNode>("DailyColor");
            _iconPanelHolderNewI = _getFlagsToWin_LN.FindById<ContainerNode>("iconPanelHolderNewI");
            _valueGetFlagsToWin = _getFlagsToWin_LN.FindById<BitmapTextNode>("valueGetFlagsToWin");
            _progressStates = _progressBar.FindById<MaskTextureNode>("progressStates");
            _hourlyHours = _hourlyColor.FindById<BitmapTextNode>("HourlyHours");
            _hourlyMinutes = _hourlyColor.FindById<BitmapTextNode>("HourlyMinutes");
            _hourlySeconds = _hourlyColor.FindById<BitmapTextNode>("HourlySeconds");
            _dots = _hourlyColor.FindById<ControlNode>("dots");
            _dailyDays = _dailyColor.FindById<BitmapTextNode>("DailyDays");

            // The base method runs only after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
