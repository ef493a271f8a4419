/*
 * Shows time left on a badge, switching between a whole-days view and an hours, minutes and
 * seconds view. UpdateTimer picks the view by comparing the remaining days with
 * DaysBeforeCountDown. It then sends the matching event to the timerStates node and fills that
 * view's text nodes.
 */
using System;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [NotUniquePerMoment(2), SceneResource(@"UserCenterTabButtons/ButtonOverlays/timer.object")]
    public class UserCenterTimerBadgeUiControl : UiControl, ILobbyTimerBadge
    {
        public static class States
        {
            public const string Date = "date";
            public const string Time = "time";
        }
        
        /// <summary>
        /// This is the threshold in days, with a default of 2. The comparison is strict, so exactly
        /// 2 days left still shows the hours, minutes and seconds view.
        /// </summary>
        public int DaysBeforeCountDown { get; set; } = 2;

        public AbstractNode Scene => this;

        public UserCenterTimerBadgeUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        protected Monosyne.Scene.V3.ControlNode _timerStates;
        protected Monosyne.Scene.V3.BitmapTextNode _days;
        protected Monosyne.Scene.V3.BitmapTextNode _mm;
        protected Monosyne.Scene.V3.BitmapTextNode _ss;
        protected Monosyne.Scene.V3.BitmapTextNode _hh;
        public bool RoundDaysToNearestInt { get; set; }

        /// <summary>
        /// With the defaults, 3.6 days is over 2, so the date view shows 3, or 4 when
        /// RoundDaysToNearestInt is set. A value of 1.5 days shows 36:00:00.
        /// </summary>
        public void UpdateTimer(TimeSpan timeLeft)
        {
            if (timeLeft.TotalDays > DaysBeforeCountDown)
            {
                TimerStates_Date();
                SetDaysOnlyTimeLeft(timeLeft);
            }
            else
            {
                TimerStates_Time();
                SetFullFormatTimeLeft(timeLeft);
            }
        }

        private void SetFullFormatTimeLeft(TimeSpan timeSpan)
        {
            // Hours come from TotalHours, not Hours, so time beyond a day is kept: exactly 2 days
            // left shows 48. D2 only pads to two digits and never cuts longer values.
            _hh.TextRenderer.Text = string.Format("{0:D2}", (int)timeSpan.TotalHours);
            _mm.TextRenderer.Text = string.Format("{0:D2}", timeSpan.Minutes);
            _ss.TextRenderer.Text = string.Format("{0:D2}", timeSpan.Seconds);
        }

        private void SetDaysOnlyTimeLeft(TimeSpan timeSpan)
        {
            // Math.Round rounds half to even here, so 2.5 days shows 2 and 3.5 days shows 4.
            // Without rounding, the fraction is simply dropped.
            var days = RoundDaysToNearestInt
                ? (int)Math.Round(timeSpan.TotalDays)
                : (int)timeSpan.TotalDays;

            _days.TextRenderer.Text = $"{days}";
        }
        
        public void TimerStates_Date() => _timerStates.StateMachine.SendEvent("date");
        public void TimerStates_Time() => _timerStates.StateMachine.SendEvent("time");

        protected override void InitializeComponents()
        {
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _days = _timerStates.FindById<BitmapTextNode>("days");
            _mm = _timerStates.FindById<BitmapTextNode>("mm");
            _ss = _timerStates.FindById<BitmapTextNode>("ss");
            _hh = _timerStates.FindById<BitmapTextNode>("hh");
            base.InitializeComponents();
        }
    }
}
