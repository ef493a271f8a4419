/*
 * Drives a sidebar progress bar scene: it sets the bar value either at once or through a timed
 * animation, fills three timer digit fields or a counter label, and switches content visibility,
 * text mode and color through three separate state machines. The text-mode methods only send
 * events, while the update methods write their text whichever mode is active. All node fields come
 * from InitializeComponents, so every other method relies on it having run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Challenges;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.BoardGameTrigger;
using Slots.Common.Scene.Resources;
using Slots.Common.Helpers;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    [SceneResource("WidgetSidebar/ProgressBars/gamesPb.object")]
    [NotUniquePerMoment(10)]
    public class ProgressBarUiControl : UiControl
    {
        public static class States
        {
            public const string HideContent = "hideContent";
            public const string ShowContent = "showContent";
            public const string Blue        = "blue";
            public const string Red         = "red";
            public const string HideText    = "hideText";
            public const string TimerText   = "timerText";
            public const string CounterText = "counterText";
        }

        protected ControlNode                   _gamesPbStates;
        protected ProgressBarNode               _progressbar;
        protected ControlNode                   _textStates;
        protected ControlNode                   _colorState;
        protected BitmapTextNode                _dqTimerSpecialSec;
        protected BitmapTextNode                _dqTimerSpecialMin;
        protected BitmapTextNode                _dqTimerSpecialHour;
        protected MultilineBitmapTextNode       _pBamount;

        /// <summary>
        /// Read live from the bar's numeric range, so it reflects whatever maximum is set on the
        /// bar at the time of the call.
        /// </summary>
        public float ProgressBarMaxValue => _progressbar.Numeric.Max;
        private static string TIME_UNIT_FORMAT = "0#"; // leading zeros formating fo hours/minutes/seconds
        private readonly int _progressUpdateAnimationDuration = 1000;

        public ProgressBarUiControl(AbstractNode rootNode) : base(rootNode) {}

        public void ShowProgressBar() {
            GamesPbStates_ShowContent();
        }

        public void EmptyProgressBar() {
            TextStates_HideText();
        }

        public void TimerProgressBar() {
            TextStates_TimerText();
        }

        public void CountProgressBar() {
            TextStates_CounterText();
        }

        public void UpdateTimer(TimeSpan timeLeft) {
            // Floor of TotalHours folds whole days into the hour field, so 1 day 2 h 5 min 7 s
            // shows 26, 05 and 07; minutes and seconds use the 0 to 59 components, not totals, and
            // the format forces a tens digit without capping at two digits.
            _dqTimerSpecialHour.TextLineRenderer.Text = Math.Floor(timeLeft.TotalHours).ToString(TIME_UNIT_FORMAT);
            _dqTimerSpecialMin.TextLineRenderer.Text  = timeLeft.Minutes.ToString(TIME_UNIT_FORMAT);
            _dqTimerSpecialSec.TextLineRenderer.Text  = timeLeft.Seconds.ToString(TIME_UNIT_FORMAT);
        }

        public void UpdateOnEndedTimer() {
            _dqTimerSpecialHour.TextLineRenderer.Text = "00";
            _dqTimerSpecialMin.TextLineRenderer.Text  = "00";
            _dqTimerSpecialSec.TextLineRenderer.Text  = "00";
        }

        /// <summary>
        /// Reaching or passing the maximum shows the fixed label FULL, so 10 of 10 and 12 of 10
        /// read the same; only below the maximum is the label built by
        /// ChallengesHelper.GetProgressText.
        /// </summary>
        public void UpdateCount(int progress, int maxValue) {
            if (progress >= maxValue)
            {
                _pBamount.TextRenderer.Text = "FULL";
                return;
            }
            _pBamount.TextRenderer.Text = ChallengesHelper.GetProgressText(progress, maxValue);
        }

        /// <summary>
        /// A Finished status pins the bar to its current maximum and ignores currentProgress; any
        /// other status writes the value as given, narrowed from double to float, with no clamping
        /// here.
        /// </summary>
        public void SetProgress(double currentProgress, BoardGameProgressStatus status = BoardGameProgressStatus.NotFinished)
        {
            if(status == BoardGameProgressStatus.Finished)
            {
                _progressbar.Numeric.Value = ProgressBarMaxValue;
                return;
            }
            _progressbar.Numeric.Value = (float)currentProgress;
        }

        /// <summary>
        /// Animates from the bar's present value to the target over
        /// _progressUpdateAnimationDuration; the token goes both to the start call and to
        /// WithCancellation, and the returned task is what callers await.
        /// </summary>
        public Task SetProgressAnimated(double currentProgress, CancellationToken token)
        {
            AbstractAction action = _progressbar.GetAnimateProgressBarValueAction(_progressbar.Numeric.Value, (float)currentProgress, _progressUpdateAnimationDuration);
            return _progressbar.StartActionAsync(action, token).WithCancellation(token);
        }

        public void GamesPbStates_HideContent()
        {
            _gamesPbStates.StateMachine.SendEvent(States.HideContent);
        }

        public void GamesPbStates_ShowContent()
        {
            _gamesPbStates.StateMachine.SendEvent(States.ShowContent);
        }

        public void ColorState_Blue()
        {
            _colorState.StateMachine.SendEvent(States.Blue);
        }

        public void ColorState_Red()
        {
            _colorState.StateMachine.SendEvent(States.Red);
        }

        public void TextStates_HideText()
        {
            _textStates.StateMachine.SendEvent(States.HideText);
        }

        public void TextStates_TimerText()
        {
            _textStates.StateMachine.SendEvent(States.TimerText);
        }

        public void TextStates_CounterText()
        {
            _textStates.StateMachine.SendEvent(States.CounterText);
        }

        /// <summary>
        /// Parents are found before children: progressbar and textStates sit under gamesPbStates,
        /// colorState under progressbar, and the timer and amount texts under textStates; all
        /// fields are filled before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents() {
            _gamesPbStates                  = _sceneObject.FindById<ControlNode>("gamesPbStates");
            _progressbar                    = _gamesPbStates.FindById<ProgressBarNode>("progressbar");
            _textStates                     = _gamesPbStates.FindById<ControlNode>("textStates");
            _colorState                     = _progressbar.FindById<ControlNode>("colorState");
            _dqTimerSpecialSec              = _textStates.FindById<BitmapTextNode>("dqTimerSpecialSec");
            _dqTimerSpecialMin              = _textStates.FindById<BitmapTextNode>("dqTimerSpecialMin");
            _dqTimerSpecialHour             = _textStates.FindById<BitmapTextNode>("dqTimerSpecialHour");
            _pBamount                       = _textStates.FindById<MultilineBitmapTextNode>("pBamount");
            base.InitializeComponents();
        }
    }
}
