/*
 * Shows a countdown in one of two layouts. When two days or more remain, it switches timerStates
 * to its days view and prints a day count rounded up; otherwise it switches to the hours view and
 * fills separate hour, minute and second fields. The state event is always sent before the text is
 * written. All text nodes are found under timerStates, so InitializeComponents must run before any
 * setter is called.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    [DynamicSceneResource("RollingOffer/Timer/scene{Default}.object")]
    public class RollingOfferTimerUiControl : UiControl
    {
        public static class States
        {
            public const string Hide = "hide";
            public const string ShowDays = "showDays";
            public const string ShowHours = "showHours";
        }

        protected ControlNode _timerStates;
        protected BitmapTextNode _timerNumbers;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;

        public RollingOfferTimerUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void SetCountdownText(TimeSpan timeLeft)
        {
            // The cast applies to TotalHours before the division, so whole hours are divided by
            // 24. For example, 47.9 hours gives 47 / 24 = 1 and stays in the hours view, while 48
            // hours gives 2 and switches to days.
            var days = (int) timeLeft.TotalHours / 24;
            if (days >= 2)
            {
                TimerStates_ShowDays();
                // Days are rounded up, so 50.5 hours (about 2.1 days) is shown as 3 DAYS.
                _timerNumbers.TextLineRenderer.Text = $"{(int) Math.Ceiling(timeLeft.TotalDays)} DAYS";
            }
            else
            {
                TimerStates_ShowHours();
                // Hours are not reduced modulo 24, so values up to 47 can appear. The 00 format
                // pads single digits, so 5 becomes 05.
                _hours.TextLineRenderer.Text = string.Format("{0:00}", (int) timeLeft.TotalHours);
                _minutes.TextLineRenderer.Text = string.Format("{0:00}", timeLeft.Minutes);
                _seconds.TextLineRenderer.Text = string.Format("{0:00}", timeLeft.Seconds);
            }
        }

        public void SetCountdownExpiredText()
        {
            // Writes only to timerNumbers and sends no state event, so the view currently selected
            // on timerStates is left unchanged.
            _timerNumbers.TextRenderer.Text = "00:00:00";
        }

        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent("hide");
        }

        public void TimerStates_ShowDays()
        {
            _timerStates.StateMachine.SendEvent("showDays");
        }

        public void TimerStates_ShowHours()
        {
            _timerStates.StateMachine.SendEvent("showHours");
        }

        protected override void InitializeComponents()
        {
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _timerNumbers = _timerStates.FindById<BitmapTextNode>("timerNumbers");
            _seconds = _timerStates.FindById<BitmapTextNode>("seconds");
            _minutes = _timerStates.FindById<BitmapTextNode>("minutes");
            _hours = _timerStates.FindById<BitmapTextNode>("hours");
            base.InitializeComponents();
        }
    }
}
