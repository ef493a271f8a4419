/*
 * Shows a countdown in the quest center popup through the IDaysHoursMinutesSecondsTimer interface;
 * callers push preformatted strings into the days, hours, minutes and seconds texts through
 * write-only properties. Three separate state machines are driven. _timerStates chooses between a
 * days layout and an hours-minutes-seconds layout, _timerChangeStates plays the show and hide
 * transitions, and _timerNameStates handles the name label. SwitchTabAnimationAsync pairs a state
 * event with a timed wait, so callers resume partway through the show animation.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    [SceneResource("QuestCenter/MainPopup/timer.object", AsyncStates.Optional)]
    public class QuestCenterTimerUiControl : UiControl, IDaysHoursMinutesSecondsTimer
    {
        #region Protected Fields

        protected ControlNode _timerStates;
        protected ControlNode _timerChangeStates;
        protected ControlNode _timerNameStates;
        protected BitmapTextNode _txtHours;
        protected BitmapTextNode _txtDays;
        protected BitmapTextNode _txtSec;
        protected BitmapTextNode _txtMin;
        protected BitmapTextNode _timerName;

        #endregion

        public string SecondsText
        {
            // These setters only write to the text nodes; the control keeps no copy of the values.
            set { _txtSec.TextRenderer.Text = value; }
        }

        public string MinutesText
        {
            set { _txtMin.TextRenderer.Text = value; }
        }

        public string HoursText
        {
            set { _txtHours.TextRenderer.Text = value; }
        }

        public string DaysText
        {
            set { _txtDays.TextRenderer.Text = value; }
        }

        public QuestCenterTimerUiControl(AbstractNode rootNode)
            : base(rootNode)
        { }

        public void SwitchToHoursMinutesSecondsState()
        {
            TimerStates_TimerSeconds();
        }

        public void SwitchToDaysFormat()
        {
            TimerStates_TimerDays();
        }

        public Task SwitchTabAnimationAsync(CancellationToken token)
        {
            // The duration is read before the event is sent, then truncated and halved with
            // integer division, e.g. 801.6 ms becomes 801 and then 400.
            int animationTime = (int)_timerChangeStates.GetAnimation("showTimer").DurationInMilliseconds / 2;
            TimerChangeStates_ShowTimer();
            // The task completes after half the animation while the second half still runs; the
            // wait is paced by FramePulse and can be cancelled through token.
            return GameTimer.Wait(animationTime, FramePulse, token);
        }

        public void SwitchName(string timerName)
        {
            // Assigns the renderer's Format rather than Text, so timerName is used as a format
            // string.
            _timerName.TextRenderer.Format = timerName;
        }

        #region Generated STATEMACHINE Methods

        #region Public API

        public static class States
        {
            public const string TimerDays = "timerDays";
            public const string TimerSeconds = "timerSeconds";
            public const string HideTimer = "hideTimer";
            public const string ShowTimer = "showTimer";
            public const string StaticTimerName = "staticTimerName";
            public const string ChangeTimerName = "changeTimerName";
        }

        public void TimerStates_TimerDays()
        {
            _timerStates.StateMachine.SendEvent(States.TimerDays);
        }

        public void TimerStates_TimerSeconds()
        {
            _timerStates.StateMachine.SendEvent(States.TimerSeconds);
        }

        public void TimerChangeStates_HideTimer()
        {
            _timerChangeStates.StateMachine.SendEvent(States.HideTimer);
        }

        public void TimerChangeStates_ShowTimer()
        {
            _timerChangeStates.StateMachine.SendEvent(States.ShowTimer);
        }

        public void TimerNameStates_StaticTimerName()
        {
            _timerNameStates.StateMachine.SendEvent(States.StaticTimerName);
        }

        public void TimerNameStates_ChangeTimerName()
        {
            _timerNameStates.StateMachine.SendEvent(States.ChangeTimerName);
        }

        #endregion

        #region Protected Methods

        protected override void InitializeComponents()
        {
            // The three state nodes are found directly on the scene object; the digit texts sit
            // under _timerStates and the name under _timerNameStates, so those parents must be set
            // first.
            this._timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            this._timerChangeStates = _sceneObject.FindById<ControlNode>("timerChangeStates");
            this._timerNameStates = _sceneObject.FindById<ControlNode>("timerNameStates");
            this._txtHours = _timerStates.FindById<BitmapTextNode>("txtHours");
            this._txtDays = _timerStates.FindById<BitmapTextNode>("txtDays");
            this._txtSec = _timerStates.FindById<BitmapTextNode>("txtSec");
            this._txtMin = _timerStates.FindById<BitmapTextNode>("txtMin");
            this._timerName = _timerNameStates.FindById<BitmapTextNode>("timerName");
            base.InitializeComponents();
        }

        #endregion

        #endregion
    }
}
