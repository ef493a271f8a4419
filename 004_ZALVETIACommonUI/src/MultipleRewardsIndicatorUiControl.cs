/*
 * Wraps the multiple-rewards indicator scene object. InitializeComponents first finds the button,
 * timer-state and plus-state nodes by id. Callers then drive those nodes by sending named events
 * to each node's state machine. They write a countdown into three text nodes and subscribe to
 * button clicks through ButtonClicked. Every member dereferences a looked-up field, so the lookups
 * must have run first.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Pet.MultipleRewards
{
    [SceneResource("PetCommon/WashMeIndicator/multipleRewards.object")]
    public class MultipleRewardsIndicatorUiControl : UiControl
    {
        /// <summary>
        /// Event names sent to the state machines: NoTimer and Timer go to timerStates, Empty and
        /// Visible go to plusStates, and Up and Dis go to multipleRewardsButton.
        /// </summary>
        public static class States
        {
            public const string NoTimer = "noTimer";
            public const string Timer = "timer";
            public const string Empty = "empty";
            public const string Visible = "visible";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        /// <summary>
        /// Passes add and remove straight to the button's Clicked, so this class keeps no handler
        /// list. Subscribing before InitializeComponents has set the field throws.
        /// </summary>
        public event Action ButtonClicked
        {
            add { _multipleRewardsButton.Clicked += value; }
            remove { _multipleRewardsButton.Clicked -= value; }
        }

        protected ControlNode _multipleBtn;
        protected ControlNode _timerStates;
        protected ControlNode _plusStates;

        protected ButtonNode _multipleRewardsButton;

        protected BitmapTextNode _hoursText;
        protected BitmapTextNode _minutesText;
        protected BitmapTextNode _secondsText;

        public MultipleRewardsIndicatorUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Hours come from TotalHours truncated to int, so a span over a day is not wrapped. For
        /// example, 1 day 2 h 5 min 9 s gives "26", "05" and "09". D2 pads to two digits but allows
        /// more, so 100 hours shows "100".
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            _hoursText.TextRenderer.Text = ((int)timeSpan.TotalHours).ToString("D2");
            _minutesText.TextRenderer.Text = timeSpan.Minutes.ToString("D2");
            _secondsText.TextRenderer.Text = timeSpan.Seconds.ToString("D2");
        }

        public void TimerStates_NoTimer()
        {
            _timerStates.StateMachine.SendEvent(States.NoTimer);
        }

        public void TimerStates_Timer()
        {
            _timerStates.StateMachine.SendEvent(States.Timer);
        }

        public void PlusStates_Empty()
        {
            _plusStates.StateMachine.SendEvent(States.Empty);
        }

        public void PlusStates_Visible()
        {
            _plusStates.StateMachine.SendEvent(States.Visible);
        }

        public void MultipleRewardsButton_Up()
        {
            _multipleRewardsButton.StateMachine.SendEvent(States.Up);
        }

        public void MultipleRewardsButton_Dis()
        {
            _multipleRewardsButton.StateMachine.SendEvent(States.Dis);
        }

        /// <summary>
        /// The three text nodes are searched under _timerStates, so it must be found before them.
        /// base.InitializeComponents runs only after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _multipleBtn = _sceneObject.FindById<ControlNode>("multipleBtn");
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _plusStates = _sceneObject.FindById<ControlNode>("plusStates");
            _multipleRewardsButton = _sceneObject.FindById<ButtonNode>("multipleRewardsButton");
            _hoursText = _timerStates.FindById<BitmapTextNode>("hoursText");
            _minutesText = _timerStates.FindById<BitmapTextNode>("minutesText");
            _secondsText = _timerStates.FindById<BitmapTextNode>("secondsText");
            base.InitializeComponents();
        }
    }
}
