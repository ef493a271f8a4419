/*
 * Wraps the boost button scene object so outside code can drive its animated parts and react to
 * its two buttons. InitializeComponents finds each node by id, and OnInitialize then relies on
 * those fields to forward the switch button's clicks to BoostToggleClick and the main button's
 * clicks to BoostInfoClick. Each one-line public method sends one event name to the state machine
 * of one node. UpdateBoostTime picks a timer mode from the remaining time and fills that mode's
 * text nodes.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components {
    [SceneResource("NewStore/MainScene/boostButton.object")]
    public class NewStoreBoostToggleUiControl : LayoutElementUiControl {
        /// <summary>
        /// Names the events accepted by the nodes' state machines; the methods below pass the same
        /// strings as literals, so a renamed state must be changed in both places.
        /// </summary>
        public static class States {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Fade = "fade";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string BoostOff = "boostOff";
            public const string BoostOn = "boostOn";
            public const string BoostStatic = "boostStatic";
            public const string Off = "off";
            public const string On = "on";
            public const string TimerBoost = "timerBoost";
            public const string TimerBoostDay = "timerBoostDay";
            public const string TimerBoostGray = "timerBoostGray";
            public const string TimerBoostDayGray = "timerBoostDayGray";
        }

        protected ControlNode _boostStates;
        protected ButtonNode _boostBtn;
        protected ControlNode _boostMode;
        protected ContainerNode _boostTooltipHolder;
        protected ContainerNode _boostModeLogo;
        protected ControlNode _boostEffect;
        protected BitmapTextNode _hourBoost;
        protected BitmapTextNode _dayBoost;
        protected BitmapTextNode _minBoost;
        protected BitmapTextNode _secBoost;
        protected ButtonNode _boostSwitchBtn;
        protected SpriteNode _defaultIcon;

        /// <summary>
        /// Raised when the switch button inside the mode node is clicked; BoostInfoClick is raised
        /// by the main boost button.
        /// </summary>
        public event Action BoostToggleClick;
        public event Action BoostInfoClick;

        /// <summary>
        /// Lets outside code place a tooltip inside the holder node that sits under the states
        /// node.
        /// </summary>
        public ContainerNode TooltipPlaceholder => _boostTooltipHolder;

        /// <summary>
        /// Returns the animation stored on the states node under the given name, for example
        /// States.Show.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetStateAnimation(string state)
        {
            return _boostStates.GetAnimation(state);
        }

        public NewStoreBoostToggleUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // The lambdas read the event when the click happens, so handlers added later are still
            // called, and a click with no subscriber does nothing.
            _boostSwitchBtn.Clicked += () => BoostToggleClick?.Invoke();
            _boostBtn.Clicked += () => BoostInfoClick?.Invoke();
        }

        /// <summary>
        /// Up to two days inclusive shows hours, minutes and seconds; above that only whole days.
        /// Example: 1 day 3 h 5 min 9 s gives "27", "05", "09", exactly 2 days gives "48", "00",
        /// "00", and 2.5 days switches to the day mode with "2".
        /// </summary>
        public void UpdateBoostTime(TimeSpan boostTime) {
            if (boostTime.TotalDays <= 2) {
                BoostMode_TimerBoost();
                // Hours come from TotalHours rounded down rather than the Hours component, so
                // values past 24 are kept instead of wrapping to zero.
                _hourBoost.TextRenderer.Text = $"{Math.Floor(boostTime.TotalHours):00}";
                _minBoost.TextRenderer.Text = $"{boostTime.Minutes:00}";
                _secBoost.TextRenderer.Text = $"{boostTime.Seconds:00}";
            } else {
                BoostMode_TimerBoostDay();
                // The cast truncates partial days, so 2 days 23 hours still shows "2".
                _dayBoost.TextRenderer.Text = $"{(int)boostTime.TotalDays}";
            }
        }

        /// <summary>
        /// The BoostStates methods drive the states node, the ancestor that holds the button, the
        /// mode node and the tooltip holder.
        /// </summary>
        public void  BoostStates_Empty() {
            _boostStates.StateMachine.SendEvent("empty");
        }

        
        public void  BoostStates_Show() {
            _boostStates.StateMachine.SendEvent("show");
        }

        
        public void  BoostStates_Fade() {
            _boostStates.StateMachine.SendEvent("fade");
        }

        
        public void  BoostStates_Hide() {
            _boostStates.StateMachine.SendEvent("hide");
        }

        
        /// <summary>
        /// BoostBtn_Up and BoostBtn_Disabled target the main button's own state machine, not the
        /// states node.
        /// </summary>
        public void  BoostBtn_Up() {
            _boostBtn.StateMachine.SendEvent("up");
        }

        
        public void  BoostBtn_Disabled() {
            _boostBtn.StateMachine.SendEvent("disabled");
        }

        
        /// <summary>
        /// The BoostEffect methods drive the effect node found inside the main button.
        /// </summary>
        public void  BoostEffect_BoostOff() {
            _boostEffect.StateMachine.SendEvent("boostOff");
        }

        
        public void  BoostEffect_BoostOn() {
            _boostEffect.StateMachine.SendEvent("boostOn");
        }

        
        public void  BoostEffect_BoostStatic() {
            _boostEffect.StateMachine.SendEvent("boostStatic");
        }

        
        /// <summary>
        /// The timer modes are also chosen by UpdateBoostTime; the gray timer modes and Off/On are
        /// reached only through these calls.
        /// </summary>
        public void  BoostMode_Off() {
            _boostMode.StateMachine.SendEvent("off");
        }

        
        public void  BoostMode_On() {
            _boostMode.StateMachine.SendEvent("on");
        }

        
        public void  BoostMode_TimerBoost() {
            _boostMode.StateMachine.SendEvent("timerBoost");
        }

        
        public void  BoostMode_TimerBoostDay() {
            _boostMode.StateMachine.SendEvent("timerBoostDay");
        }

        
        public void  BoostMode_TimerBoostGray() {
            _boostMode.StateMachine.SendEvent("timerBoostGray");
        }

        
        public void  BoostMode_TimerBoostDayGray() {
            _boostMode.StateMachine.SendEvent("timerBoostDayGray");
        }

        
        /// <summary>
        /// Targets the switch button, which sits inside the mode node.
        /// </summary>
        public void  BoostSwitchBtn_Up() {
            _boostSwitchBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Order matters: each lookup searches inside a node found earlier (states, then button and
        /// mode, then the logo), so a parent must be assigned before its children are searched, and
        /// all fields are set before the base call.
        /// </summary>
        protected override void InitializeComponents() {
            _boostStates = _sceneObject.FindById<ControlNode>("boostStates");
            _boostBtn = _boostStates.FindById<ButtonNode>("boostBtn");
            _boostMode = _boostStates.FindById<ControlNode>("boostMode");
            _boostTooltipHolder = _boostStates.FindById<ContainerNode>("boostTooltipHolder");
            _boostModeLogo = _boostBtn.FindById<ContainerNode>("boostModeLogo");
            _boostEffect = _boostBtn.FindById<ControlNode>("boostEffect");
            _hourBoost = _boostMode.FindById<BitmapTextNode>("hourBoost");
            _dayBoost = _boostMode.FindById<BitmapTextNode>("dayBoost");
            _minBoost = _boostMode.FindById<BitmapTextNode>("minBoost");
            _secBoost = _boostMode.FindById<BitmapTextNode>("secBoost");
            _boostSwitchBtn = _boostMode.FindById<ButtonNode>("boostSwitchBtn");
            _defaultIcon = _boostModeLogo.FindById<SpriteNode>("defaultIcon");
            base.InitializeComponents();
        }
    }
}
