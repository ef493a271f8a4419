/*
 * Shows a countdown as both digits and a bar: PostInitialize records the full duration and the red
 * threshold and resets the color to blue, then each UpdateTimer call writes hours, minutes and
 * seconds, turns the bar red once the remaining time falls to the threshold, and animates the bar
 * to the remaining share of the full duration. The _isRed flag limits the red switch to one send
 * per PostInitialize. Visibility and text mode are separate state machines driven by the Show,
 * Hide and TextStates methods.
 */
using System;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar
{
    [SceneResource("WidgetSidebar/ProgressBars/contestPb.object")]
    public class TimerProgressBarUiControl : UiControl
    {
        public static class States
        {
            public const string Hide        = "hide";
            public const string Show        = "show";
            public const string HideText    = "hideText";
            public const string TimerText   = "timerText";
            public const string Blue        = "blue";
            public const string Red         = "red";
        }

        protected ControlNode                   _contestPbStates;
        protected ControlNode                   _textStates;
        protected ProgressBarNode               _progressBar;
        protected ContainerNode                 _progressBarprogressBar;
        protected ControlNode                   _colorState;
        protected BitmapTextNode                _dqTimerSpecialSec;
        protected BitmapTextNode                _dqTimerSpecialMin;
        protected BitmapTextNode                _dqTimerSpecialHour;

        /// <summary>
        /// Full countdown length in seconds from PostInitialize; UpdateTimer divides by it, so
        /// PostInitialize has to run first.
        /// </summary>
        private int _totalSeconds;
        /// <summary>
        /// Remaining-seconds threshold for turning red: 300 unless PostInitialize passes a non-zero
        /// value, and a later zero keeps whatever value was last set.
        /// </summary>
        private int _redProgressStandardTime = 5 * 60;
        private readonly int _progressUpdateAnimationDuration = 500;
        /// <summary>
        /// Set once the red event has been sent, so UpdateTimer does not resend it on every tick;
        /// only PostInitialize clears it.
        /// </summary>
        private bool _isRed;

        public TimerProgressBarUiControl(AbstractNode rootNode) : base(rootNode) {}

        /// <summary>
        /// A redProgressSeconds of 0 means keep the current threshold rather than set it to zero.
        /// </summary>
        public void PostInitialize(int seconds, int redProgressSeconds = 0)
        {
            _totalSeconds = seconds;
            _isRed = false;
            if(redProgressSeconds != 0)
            {
                _redProgressStandardTime = redProgressSeconds;
            }

            ColorState_Blue();
        }

        public void UpdateTimer(TimeSpan endTime)
        {
            // Casting TotalHours to int truncates and includes days, so 1 day 3 h 4 min 9 s shows
            // 27, 04 and 09.
            _dqTimerSpecialHour.TextRenderer.Text = ((int)endTime.TotalHours).ToString("D2");
            _dqTimerSpecialMin.TextRenderer.Text = endTime.Minutes.ToString("D2");
            _dqTimerSpecialSec.TextRenderer.Text = endTime.Seconds.ToString("D2");

            if(endTime.TotalSeconds <= _redProgressStandardTime && !_isRed)
            {
                ColorState_Red();
                _isRed = true;
            }

            // Bar target is the remaining share as a percentage: 150 s left of 600 gives 0.25 ×
            // 100 = 25; UpdateTimer does not wait for the returned task, so each call starts a new
            // animation from the bar's current value.
            SetProgressAnimated((float)(endTime.TotalSeconds / _totalSeconds) * 100);
        }

        /// <summary>
        /// Animates from the bar's current value to the given value over
        /// _progressUpdateAnimationDuration; unlike ProgressBarUiControl, no cancellation token is
        /// passed.
        /// </summary>
        public Task SetProgressAnimated(float value)
        {
            AbstractAction action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, _progressUpdateAnimationDuration);
            return _progressBar.StartActionAsync(action);
        }

        public void ShowTimer() {
            ContestPbStates_Show();
        }

        public void HideTimer() {
            ContestPbStates_Hide();
        }

        public void ContestPbStates_Hide()
        {
            _contestPbStates.StateMachine.SendEvent(States.Hide);
        }

        public void ContestPbStates_Show()
        {
            _contestPbStates.StateMachine.SendEvent(States.Show);
        }

        public void TextStates_HideText()
        {
            _textStates.StateMachine.SendEvent(States.HideText);
        }

        public void TextStates_TimerText()
        {
            _textStates.StateMachine.SendEvent(States.TimerText);
        }

        public void ColorState_Blue()
        {
            _colorState.StateMachine.SendEvent(States.Blue);
        }

        public void ColorState_Red()
        {
            _colorState.StateMachine.SendEvent(States.Red);
        }

        /// <summary>
        /// Two nodes carry the id progressBar: the ProgressBarNode is found under textStates and
        /// the ContainerNode is searched inside it, and the color state and timer digits are looked
        /// up under that inner container.
        /// </summary>
        protected override void InitializeComponents() {
            _contestPbStates                = _sceneObject.FindById<ControlNode>("contestPbStates");
            _textStates                     = _contestPbStates.FindById<ControlNode>("textStates");
            _progressBar                    = _textStates.FindById<ProgressBarNode>("progressBar");
            _progressBarprogressBar         = _progressBar.FindById<ContainerNode>("progressBar");
            _colorState                     = _progressBarprogressBar.FindById<ControlNode>("colorState");
            _dqTimerSpecialSec              = _progressBarprogressBar.FindById<BitmapTextNode>("dqTimerSpecialSec");
            _dqTimerSpecialMin              = _progressBarprogressBar.FindById<BitmapTextNode>("dqTimerSpecialMin");
            _dqTimerSpecialHour             = _progressBarprogressBar.FindById<BitmapTextNode>("dqTimerSpecialHour");
            base.InitializeComponents();
        }
    }
}
