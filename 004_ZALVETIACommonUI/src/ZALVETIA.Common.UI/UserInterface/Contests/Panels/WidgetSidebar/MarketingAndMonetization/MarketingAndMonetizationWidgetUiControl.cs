/*
 * Drives the marketing-and-monetization sidebar widget. It resolves scene nodes, loads a logo
 * image into the logo holder through a LoadImageHelper, and writes button and countdown text. It
 * also moves several state machines (logo, progress bar, mmPb, timer and buttons) by sending event
 * strings. The logo, dynamic and timer buttons all raise the single WidgetClick event.
 * UpdateRemainingTime takes the time left and chooses between a whole-day display and an
 * hours-minutes-seconds display. The helper passed to the constructor is owned by this control and
 * disposed with it.
 */
using System;
using System.Threading;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Images;
using Slots.Common.Scene.Resources;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.MarketingAndMonetization
{
    [SceneResource("WidgetSidebar/Widgets/marketingAndMonetization.object", AsyncStates.Yes)]
    public class MarketingAndMonetizationWidgetUiControl : WidgetUiControlBase
    {
        /// <summary>
        /// Tagged with this class name in the constructor and disposed in Dispose, so it should not
        /// be shared with another owner.
        /// </summary>
        private readonly LoadImageHelper _loadImageHelper;

        /// <summary>
        /// Event names for the widget's state machines; the values match the literals sent by the
        /// methods below. Some names, such as up, intro and static, are sent to more than one
        /// machine.
        /// </summary>
        public static class States
        {
            public const string Defult = "defult";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string IntroPortrait = "introPortrait";
            public const string OutroPortrait = "outroPortrait";
            public const string Up = "up";
            public const string DefaultLogo = "defaultLogo";
            public const string BoostLogo = "boostLogo";
            public const string Default = "default";
            public const string ProgressBar = "progressBar";
            public const string GoPlayButtonAnim = "goPlayButtonAnim";
            public const string GoPlayButton = "goPlayButton";
            public const string Timer = "timer";
            public const string TimerAnim = "timerAnim";
            public const string Hower = "hower";
            public const string Time = "time";
            public const string Day = "day";
        }

        public event Action WidgetClick;

        public override int WidgetHeight => _heightWidget.BoundingRect.Height;

        protected ControlNode _heightWidget;
        protected ControlNode _logoStates;
        protected ControlNode _progressBarStates;
        protected ButtonNode _logoBtn;
        protected ControlNode _mmPbStates;
        protected ControlNode _logoBtnlogoStates;
        protected ContainerNode _pb;
        protected MultilineBitmapTextNode _reelTravelersProgresText;
        protected ButtonNode _dynamicBtn;
        protected ButtonNode _timerBtn;
        protected ContainerNode _logoHolder;
        protected ContainerNode _boostLogoHolder;
        protected ProgressBarNode _progressBar;
        protected BitmapTextNode _buttonText;
        protected ControlNode _timerStates;
        protected MaskTextureNode _progressStates;
        protected BitmapTextNode _hour;
        protected BitmapTextNode _min;
        protected BitmapTextNode _sec;
        protected BitmapTextNode _dayText;

        public MarketingAndMonetizationWidgetUiControl(BoundsLayoutElementNode rootNode, LoadImageHelper loadImageHelper) : base(rootNode)
        {
            _loadImageHelper = loadImageHelper;
            // The helper's Tag is set to this class name before any load is made.
            _loadImageHelper.Tag = nameof(MarketingAndMonetizationWidgetUiControl);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // All three buttons raise the same argument-less WidgetClick, so subscribers cannot
            // tell which one was pressed.
            _logoBtn.Clicked += () =>
            {
                WidgetClick?.Invoke();
            };
            _dynamicBtn.Clicked += () =>
            {
                WidgetClick?.Invoke();
            };
            _timerBtn.Clicked += () =>
            {
                WidgetClick?.Invoke();
            };
        }

        /// <summary>
        /// Being async void, this cannot be awaited, and the load may finish after it returns. A
        /// null, empty or whitespace URL leaves the logo holder unchanged. Cancelling the token
        /// ends the wait quietly, because only OperationCanceledException is caught.
        /// </summary>
        public async void SetLogoImages(string widgetLogoUrl,
                                        CancellationToken token)
        {
            if (string.IsNullOrWhiteSpace(widgetLogoUrl))
            {
                return;
            }

            try
            {
                await _loadImageHelper.LoadImageAsync(_logoHolder, widgetLogoUrl, true, token);
            }
            catch (OperationCanceledException)
            {
                //ignore
            }
        }

        public void SetButtonText(string text)
        {
            // The text is upper-cased with the current culture before display; a null text throws
            // NullReferenceException.
            _buttonText.TextRenderer.Text = text.ToUpper();
        }

        public void UpdateRemainingTime(TimeSpan time,
                       bool isTimerEnabled)
        { 
        // When the timer is disabled, nothing changes, not even the mmPb state.
        if (isTimerEnabled)
            { 
                // At 30 seconds or less, the mmPb machine is sent timer on every call in that
                // range. This check is separate from the day/time choice below.
                if (time.TotalSeconds <= 30)
                {
                    MmPbStates_Timer();
                }

                // More than two days shows whole days only: 2 days 3 hours has TotalDays 2.125 and
                // shows "2 DAYS". Exactly 2 days falls to the time branch and shows 48 hours.
                if (time.TotalDays > 2)
                {
                    TimerStates_Day();
                    _dayText.TextRenderer.Text = $"{Math.Floor(time.TotalDays)} DAYS";
                }
                else
                {
                    // Hours come from TotalHours floored, so they can exceed 23: 1 day 5 h 7 m 9 s
                    // shows "29", "07", "09". The mm and ss TimeSpan specifiers give the 0–59
                    // minute and second components as two digits.
                    TimerStates_Time();
                    _hour.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
                    _min.TextRenderer.Text = $"{time:mm}";
                    _sec.TextRenderer.Text = $"{time:ss}";
                }
            }
        }

        /// <summary>
        /// Puts both the timer display and the mmPb machine into timer mode without writing digits;
        /// the texts keep their last values until UpdateRemainingTime runs.
        /// </summary>
        public void SetTimer()
        {
            TimerStates_Time();
            MmPbStates_Timer();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposed here because the control owns the helper given to its constructor.
            _loadImageHelper?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each method from here to InitializeComponents sends one literal event to one node's
        /// state machine. Of these, only MmPbStates_Timer and the TimerStates_ methods are called
        /// by the methods above.
        /// </summary>
        public void LogoStates_Defult()
        {
            _logoStates.StateMachine.SendEvent("defult");
        }
        public void LogoStates_Intro()
        {
            _logoStates.StateMachine.SendEvent("intro");
        }
        public void LogoStates_Static()
        {
            _logoStates.StateMachine.SendEvent("static");
        }
        public void LogoStates_IntroPortrait()
        {
            _logoStates.StateMachine.SendEvent("introPortrait");
        }
        public void LogoStates_OutroPortrait()
        {
            _logoStates.StateMachine.SendEvent("outroPortrait");
        }

        public void LogoBtn_Up()
        {
            _logoBtn.StateMachine.SendEvent("up");
        }
        public void LogoBtnlogoStates_DefaultLogo()
        {
            _logoBtnlogoStates.StateMachine.SendEvent("defaultLogo");
        }
        public void LogoBtnlogoStates_BoostLogo()
        {
            _logoBtnlogoStates.StateMachine.SendEvent("boostLogo");
        }

        public void ProgressBarStates_Default()
        {
            _progressBarStates.StateMachine.SendEvent("default");
        }
        public void ProgressBarStates_Intro()
        {
            _progressBarStates.StateMachine.SendEvent("intro");
        }
        public void ProgressBarStates_Static()
        {
            _progressBarStates.StateMachine.SendEvent("static");
        }
        public void ProgressBarStates_IntroPortrait()
        {
            _progressBarStates.StateMachine.SendEvent("introPortrait");
        }
        public void ProgressBarStates_OutroPortrait()
        {
            _progressBarStates.StateMachine.SendEvent("outroPortrait");
        }

        /// <summary>
        /// The mmPb machine lives inside progressBarStates and contains the progress bar, the
        /// dynamic button and the timer button.
        /// </summary>
        public void MmPbStates_Default()
        {
            _mmPbStates.StateMachine.SendEvent("default");
        }
        public void MmPbStates_ProgressBar()
        {
            _mmPbStates.StateMachine.SendEvent("progressBar");
        }
        public void MmPbStates_GoPlayButtonAnim()
        {
            _mmPbStates.StateMachine.SendEvent("goPlayButtonAnim");
        }
        public void MmPbStates_GoPlayButton()
        {
            _mmPbStates.StateMachine.SendEvent("goPlayButton");
        }
        public void MmPbStates_Timer()
        {
            _mmPbStates.StateMachine.SendEvent("timer");
        }
        public void MmPbStates_TimerAnim()
        {
            _mmPbStates.StateMachine.SendEvent("timerAnim");
        }

        public void DynamicBtn_Up()
        {
            _dynamicBtn.StateMachine.SendEvent("up");
        }

        public void TimerBtn_Up()
        {
            _timerBtn.StateMachine.SendEvent("up");
        }
        public void TimerBtn_Hower()
        {
            _timerBtn.StateMachine.SendEvent("hower");
        }

        public void TimerStates_Time()
        {
            _timerStates.StateMachine.SendEvent("time");
        }
        public void TimerStates_Day()
        {
            _timerStates.StateMachine.SendEvent("day");
        }

        /// <summary>
        /// Order is parent before child: logoBtn is searched under logoStates, mmPbStates under
        /// progressBarStates, and then pb, the buttons, the holders, progressBar and the timer
        /// texts under nodes found earlier. A lookup made before its parent is assigned would throw
        /// NullReferenceException. The id logoStates is searched twice: once on the whole scene for
        /// _logoStates and once under logoBtn for _logoBtnlogoStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _logoStates = _sceneObject.FindById<ControlNode>("logoStates");
            _progressBarStates = _sceneObject.FindById<ControlNode>("progressBarStates");
            _logoBtn = _logoStates.FindById<ButtonNode>("logoBtn");
            _mmPbStates = _progressBarStates.FindById<ControlNode>("mmPbStates");
            _logoBtnlogoStates = _logoBtn.FindById<ControlNode>("logoStates");
            _pb = _mmPbStates.FindById<ContainerNode>("pb");
            _reelTravelersProgresText = _mmPbStates.FindById<MultilineBitmapTextNode>("reelTravelersProgresText");
            _dynamicBtn = _mmPbStates.FindById<ButtonNode>("dynamicBtn");
            _timerBtn = _mmPbStates.FindById<ButtonNode>("timerBtn");
            _logoHolder = _logoBtnlogoStates.FindById<ContainerNode>("logoHolder");
            _boostLogoHolder = _logoBtnlogoStates.FindById<ContainerNode>("boostLogoHolder");
            _progressBar = _pb.FindById<ProgressBarNode>("progressBar");
            _buttonText = _dynamicBtn.FindById<BitmapTextNode>("buttonText");
            _timerStates = _timerBtn.FindById<ControlNode>("timerStates");
            _progressStates = _progressBar.FindById<MaskTextureNode>("progressStates");
            _hour = _timerStates.FindById<BitmapTextNode>("hour");
            _min = _timerStates.FindById<BitmapTextNode>("min");
            _sec = _timerStates.FindById<BitmapTextNode>("sec");
            _dayText = _timerStates.FindById<BitmapTextNode>("dayText");

            base.InitializeComponents();
        }
    }
}
