/*
 * Drives a wheel footer counter that shows either a count as text or a countdown split into hours,
 * minutes and seconds. It picks the counter, timer or express look by sending events to the
 * counterStates node. InitializeComponents finds the nodes under wheelCounterStates, and the two
 * Set methods then write text and switch state.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [SceneResource("SuperBonus/WheelFooterIcon/counter.object")]
    public class SuperBonusSlotsWheelCounterIconControl : UiControl
    {
        protected ControlNode _wheelCounterStates;
        protected ControlNode _counterStates;
        protected BitmapTextNode _counter_txt;
        protected BitmapTextNode _hoursTxt;
        protected BitmapTextNode _minutesTxt;
        protected BitmapTextNode _secondsTxt;
        /// <summary>
        /// The "00" custom format pads each time field to at least two digits: 7 becomes "07" and
        /// 12 stays "12".
        /// </summary>
        private const string TimeFieldFormat = "00";

        public SuperBonusSlotsWheelCounterIconControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Switches to the counter look before writing the text; the hour, minute and second fields
        /// are left as they were.
        /// </summary>
        public void SetCounter(string counterText)
        {
            CounterStates_Counter();
            _counter_txt.TextRenderer.Text = counterText;
        }

        /// <summary>
        /// Only the Hours, Minutes and Seconds components are shown, so whole days are dropped: 1
        /// day 2 h 3 min 4 s displays as 02, 03 and 04. A negative span gives negative components,
        /// so -5 seconds formats as "-05". The digits are written before either branch, so the
        /// express look gets the same text as the timer.
        /// </summary>
        public void SetCooldown(TimeSpan cooldownSpan, bool isExpressCooldown, DateTime expressBonusEndDate)
        {
            _hoursTxt.ChangeText(cooldownSpan.Hours.ToString(TimeFieldFormat));
            _minutesTxt.ChangeText(cooldownSpan.Minutes.ToString(TimeFieldFormat));
            _secondsTxt.ChangeText(cooldownSpan.Seconds.ToString(TimeFieldFormat));
            // Express wins whenever the end date is now or later, including exactly equal.
            // DateTime comparison ignores Kind, so expressBonusEndDate has to be a UTC value for
            // this test against UtcNow to mean anything.
            if (isExpressCooldown && expressBonusEndDate >= DateTime.UtcNow)
            {
                CounterStates_Express();
            }
            else
            {
                CounterStates_Timer();
            }
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";

            public const string Counter = "counter";
            public const string Timer = "timer";
            public const string Express = "express";
        }

        public void WheelCounterStates_Show()
        {
            _wheelCounterStates.StateMachine.SendEvent("show");
        }
        public void WheelCounterStates_Hide()
        {
            _wheelCounterStates.StateMachine.SendEvent("hide");
        }
        public void CounterStates_Counter()
        {
            _counterStates.StateMachine.SendEvent("counter");
        }
        public void CounterStates_Timer()
        {
            _counterStates.StateMachine.SendEvent("timer");
        }
        public void CounterStates_Express()
        {
            _counterStates.StateMachine.SendEvent("express");
        }
        
        /// <summary>
        /// counterStates is found inside wheelCounterStates, and the four text nodes inside
        /// counterStates, so the first two lookups must stay first; base.InitializeComponents runs
        /// last.
        /// </summary>
        protected override void InitializeComponents()
        {        
            _wheelCounterStates = _sceneObject.FindById<ControlNode>("wheelCounterStates");
            _counterStates = _wheelCounterStates.FindById<ControlNode>("counterStates");
            _counter_txt = _counterStates.FindById<BitmapTextNode>("counter_txt");
            _hoursTxt = _counterStates.FindById<BitmapTextNode>("hoursTxt");
            _minutesTxt = _counterStates.FindById<BitmapTextNode>("minutesTxt");
            _secondsTxt = _counterStates.FindById<BitmapTextNode>("secondsTxt");
            base.InitializeComponents();
        }
    }
}
