/*
 * Drives the tournaments lobby widget: it shows the player's rank, score gains with a helmet
 * animation and a countdown timer, and raises OnWidgetClick when the logo button is pressed.
 * InitializeComponents binds the nested scene nodes, and OnInitialize hooks the logo button to the
 * event. Timer updates go through UpdateTimer, which picks a daily or hourly layout and, in hourly
 * mode, turns the digits red in the last five minutes. Score changes go through SetScoreAmount,
 * either before the awaited helmet animation or as a plain text update. The icon, logo and toaster
 * holders let other code add visuals into the widget.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    [SceneResource("Tournaments/TournamentsWidgetPopup/tournaments.object")]
    public class TournamentsLobbyIconUiControl: UiControl
    {
        #region states

        /// <summary>
        /// Event names for the widget's state machines, grouped by machine. The states API sends
        /// matching literals, not these constants, so editing a constant changes nothing that the
        /// methods send.
        /// </summary>
        public static class States
        {
            
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Defult = "defult";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Regular = "regular";
            public const string Up = "up";
            
            #region tournamentsStates

            public const string GoPlayButton = "goPlayButton";
            public const string WinToRank = "winToRank";
            public const string TimerIntro = "timerIntro";
            public const string TimerStatic = "timerStatic";
            public const string TimerOutro = "timerOutro";
            public const string HelmetIntro = "helmetIntro";
            public const string HelmetOutro = "helmetOutro";
            public const string Ended = "ended";

            #region timer

            public const string Hourly = "hourly";
            public const string Daily = "daily";
            public const string Red = "red";
            public const string Active = "active";
            public const string StopAnim = "stop_anim";

            #endregion

            #endregion
        }

        #endregion
        
        /// <summary>
        /// Raised from the logo button's click handler set in OnInitialize; with no subscriber a
        /// click does nothing.
        /// </summary>
        public event Action OnWidgetClick;
        
        #region component nodes
        
        /// <summary>
        /// Bound in InitializeComponents and null before it runs; protected, so subclasses reach
        /// the same nodes.
        /// </summary>
        protected ControlNode _toasterAnim;
        protected ControlNode _heightWidget;
        protected ControlNode _containerWidget;
        protected ControlNode _helmetAnim;
        protected ContainerNode _toasterHolder;
        protected ControlNode _logoStates;
        protected ControlNode _bottomStates;
        protected ContainerNode _icon6Holder;
        protected ContainerNode _icon5Holder;
        protected ContainerNode _icon4Holder;
        protected ContainerNode _icon3Holder;
        protected ContainerNode _icon2Holder;
        protected ContainerNode _icon1Holder;
        protected ControlNode _getHelmets;
        protected ControlNode _tournamentsStates;
        protected ButtonNode _logoBtn;
        protected BitmapTextNode _valueHelmet;
        protected ContainerNode _iconPanelHolder;
        protected ContainerNode _goPlayBtn;
        protected ContainerNode _logoHolder;
        protected BitmapTextNode _logoValue;
        protected ControlNode _timerMachine;
        protected ControlNode _hourlyColor;
        protected ControlNode _dailyColor;
        protected BitmapTextNode _hourlyHours;
        protected BitmapTextNode _hourlyMinutes;
        protected BitmapTextNode _hourlySeconds;
        protected ControlNode _dots;
        protected BitmapTextNode _dailyDays;
        #endregion

        #region properties

        public ContainerNode ToasterContainer => _toasterHolder;
        
        public ContainerNode LogoHolder => _logoHolder;
        
        public ContainerNode IconPanelHolder => _iconPanelHolder;
        
        public ContainerNode Icon1FlyingHolder => _icon1Holder;
        
        public ContainerNode Icon2FlyingHolder => _icon2Holder;
        
        public ContainerNode Icon3FlyingHolder => _icon3Holder;
        
        public ContainerNode Icon4FlyingHolder => _icon4Holder;
        
        public ContainerNode Icon5FlyingHolder => _icon5Holder;
        
        public ContainerNode Icon6FlyingHolder => _icon6Holder;

        #endregion
        
        public TournamentsLobbyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Threshold for the red hourly timer. CheckTimerColor compares with &lt;=, so a timer with
        /// exactly 5:00 left is already red.
        /// </summary>
        private readonly TimeSpan _revealRedTimerGap = TimeSpan.FromSeconds(5 * 60); // 5 min

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            _logoBtn.Clicked += () => { OnWidgetClick?.Invoke(); };
        }

        /// <summary>
        /// Only hides or shows the rank text node; nothing else on the logo button changes.
        /// </summary>
        public void ShowUserProgress(bool visible)
        {
            _logoValue.Visible = visible;
        }
        
        /// <summary>
        /// Writes the rank as a plain integer with no padding, so 7 shows as "7".
        /// </summary>
        public void SetUserPosition(int position)
        {
            _logoValue.TextRenderer.Text = position.ToString();
        }

        /// <summary>
        /// The score text is set first, before the show event is posted to the helmet animation
        /// with the given token. The tournaments machine moves to helmet intro only after the task
        /// for that posted event completes.
        /// </summary>
        public async Task ShowScoreUpdateAnimation(long winAmount, CancellationToken cancellationToken)
        {
            SetScoreAmount(winAmount);
            await _helmetAnim.PostStateMachineEventAsync("show", cancellationToken);
            TournamentsStates_HelmetIntro();
        }
        
        /// <summary>
        /// Changes only the score text and sends no state events.
        /// </summary>
        public void UpdateScoreAnimation(long winAmount)
        {
            SetScoreAmount(winAmount);
        }

        public void SetThresholdState()
        {
            TournamentsStates_GoPlayButton();
        }

        public void SetTimerState()
        {
            TournamentsStates_TimerStatic();
        }

        /// <summary>
        /// More than 48 whole hours switches to the daily layout showing whole days: 3 days 5 hours
        /// is 77 hours and shows "3", and exactly 49 hours shows "2". Up to 48 whole hours,
        /// including 48 h 59 min, stays hourly. Hours come from TotalHours rather than the Hours
        /// component, so 30 h 5 min 9 s shows "30", "05", "09". Negative spans also take the hourly
        /// path.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            if ((int) timeSpan.TotalHours > 48)
            {
                TimerMachine_Daily();
                _dailyDays.TextRenderer.Text = ((int) timeSpan.TotalDays).ToString();
            }
            else
            {
                // The color is set before switching the timer machine to hourly; the daily branch
                // never touches the hourly color.
                CheckTimerColor(timeSpan);
                TimerMachine_Hourly();
                _hourlyHours.TextRenderer.Text = ((int) timeSpan.TotalHours).ToString("00");
                _hourlyMinutes.TextRenderer.Text = timeSpan.Minutes.ToString("00");
                _hourlySeconds.TextRenderer.Text = timeSpan.Seconds.ToString("00");
            }
        }

        /// <summary>
        /// Only moves the tournaments machine to ended; the timer texts keep their last values.
        /// </summary>
        public void ShowTimerFinishedState()
        {
            TournamentsStates_Ended();
        }

        /// <summary>
        /// True only while the toaster machine's current state is named "show".
        /// </summary>
        public bool ToasterInShowState() => _toasterAnim.IsInState("show");

        /// <summary>
        /// Any span at or under five minutes, including zero and negative ones, shows red, and
        /// anything longer shows the regular color: 4:59 is red, 5:01 is regular.
        /// </summary>
        private void CheckTimerColor(TimeSpan timeSpan)
        {
            if (timeSpan <= _revealRedTimerGap)
            {
                HourlyColor_Red();
            }
            else
            {
                HourlyColor_Regular();
            }
        }

        /// <summary>
        /// The number goes through the ToShortenedString extension and gets a leading plus sign, so
        /// the text always starts with "+" whatever the amount.
        /// </summary>
        private void SetScoreAmount(long amount)
        {
            var amountStr = amount.ToShortenedString();
            _valueHelmet.TextRenderer.Text = $"+{amountStr}";
        }
        
        #region states API
        
        /// <summary>
        /// Each method sends one fixed event name to one node's state machine and returns nothing
        /// to wait on, unlike the awaited posting in ShowScoreUpdateAnimation.
        /// </summary>
        public void ToasterAnim_Default() => _toasterAnim.StateMachine.SendEvent("default");
        public void ToasterAnim_Show() => _toasterAnim.StateMachine.SendEvent("show");
        public void ToasterAnim_Hide() => _toasterAnim.StateMachine.SendEvent("hide");
        public void LogoStates_Defult() => _logoStates.StateMachine.SendEvent("defult");
        public void LogoStates_Intro() => _logoStates.StateMachine.SendEvent("intro");
        public void LogoStates_Static() => _logoStates.StateMachine.SendEvent("static");
        public void GetHelmets_Regular() => _getHelmets.StateMachine.SendEvent("regular");
        public void GetHelmets_Show() => _getHelmets.StateMachine.SendEvent("show");
        public void LogoBtn_Up() => _logoBtn.StateMachine.SendEvent("up");
        public void BottomStates_Default() => _bottomStates.StateMachine.SendEvent("default");
        public void BottomStates_Intro() => _bottomStates.StateMachine.SendEvent("intro");
        public void BottomStates_Static() => _bottomStates.StateMachine.SendEvent("static");
        public void TournamentsStates_Default() => _tournamentsStates.StateMachine.SendEvent("default");
        public void TournamentsStates_GoPlayButton() => _tournamentsStates.StateMachine.SendEvent("goPlayButton");
        public void TournamentsStates_WinToRank() => _tournamentsStates.StateMachine.SendEvent("winToRank");
        public void TournamentsStates_TimerIntro() => _tournamentsStates.StateMachine.SendEvent("timerIntro");
        public void TournamentsStates_TimerStatic() => _tournamentsStates.StateMachine.SendEvent("timerStatic");
        public void TournamentsStates_TimerOutro() => _tournamentsStates.StateMachine.SendEvent("timerOutro");
        public void TournamentsStates_HelmetIntro() => _tournamentsStates.StateMachine.SendEvent("helmetIntro");
        public void TournamentsStates_HelmetOutro() => _tournamentsStates.StateMachine.SendEvent("helmetOutro");
        public void TournamentsStates_Ended() => _tournamentsStates.StateMachine.SendEvent("ended");
        public void TimerMachine_Hourly() => _timerMachine.StateMachine.SendEvent("hourly");
        public void TimerMachine_Daily() => _timerMachine.StateMachine.SendEvent("daily");
        public void HourlyColor_Regular() => _hourlyColor.StateMachine.SendEvent("regular");
        public void HourlyColor_Red() => _hourlyColor.StateMachine.SendEvent("red");
        public void Dots_Active() => _dots.StateMachine.SendEvent("active");
        public void Dots_StopAnim() => _dots.StateMachine.SendEvent("stop_anim");
        public void HelmetAnim_Hide() => _helmetAnim.StateMachine.SendEvent("hide");
        public void HelmetAnim_Show() => _helmetAnim.StateMachine.SendEvent("show");
        
        #endregion

        /// <summary>
        /// Lookups follow the scene hierarchy, with each node searched under one found earlier. For
        /// example, the hourly digit fields are searched under HourlyColor, which is found under
        /// timerMachine inside goPlayBtn, so reordering these lines could search a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _toasterAnim = _sceneObject.FindById<ControlNode>("toasterAnim");
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _containerWidget = _sceneObject.FindById<ControlNode>("containerWidget");
            _helmetAnim = _sceneObject.FindById<ControlNode>("helmetAnim");
            _toasterHolder = _toasterAnim.FindById<ContainerNode>("toasterHolder");
            _logoStates = _containerWidget.FindById<ControlNode>("logoStates");
            _bottomStates = _containerWidget.FindById<ControlNode>("bottomStates");
            _icon6Holder = _helmetAnim.FindById<ContainerNode>("icon6Holder");
            _icon5Holder = _helmetAnim.FindById<ContainerNode>("icon5Holder");
            _icon4Holder = _helmetAnim.FindById<ContainerNode>("icon4Holder");
            _icon3Holder = _helmetAnim.FindById<ContainerNode>("icon3Holder");
            _icon2Holder = _helmetAnim.FindById<ContainerNode>("icon2Holder");
            _icon1Holder = _helmetAnim.FindById<ContainerNode>("icon1Holder");
            _getHelmets = _logoStates.FindById<ControlNode>("getHelmets");
            _tournamentsStates = _bottomStates.FindById<ControlNode>("tournamentsStates");
            _logoBtn = _getHelmets.FindById<ButtonNode>("logoBtn");
            _valueHelmet = _tournamentsStates.FindById<BitmapTextNode>("valueHelmet");
            _iconPanelHolder = _tournamentsStates.FindById<ContainerNode>("iconPanelHolder");
            _goPlayBtn = _tournamentsStates.FindById<ContainerNode>("goPlayBtn");
            _logoHolder = _logoBtn.FindById<ContainerNode>("logoHolder");
            _logoValue = _logoBtn.FindById<BitmapTextNode>("logoValue");
            _timerMachine = _goPlayBtn.FindById<ControlNode>("timerMachine");
            _hourlyColor = _timerMachine.FindById<ControlNode>("HourlyColor");
            _dailyColor = _timerMachine.FindById<ControlNode>("DailyColor");
            _hourlyHours = _hourlyColor.FindById<BitmapTextNode>("HourlyHours");
            _hourlyMinutes = _hourlyColor.FindById<BitmapTextNode>("HourlyMinutes");
            _hourlySeconds = _hourlyColor.FindById<BitmapTextNode>("HourlySeconds");
            _dots = _hourlyColor.FindById<ControlNode>("dots");
            _dailyDays = _dailyColor.FindById<BitmapTextNode>("DailyDays");

            base.InitializeComponents();
        }
    }
}
