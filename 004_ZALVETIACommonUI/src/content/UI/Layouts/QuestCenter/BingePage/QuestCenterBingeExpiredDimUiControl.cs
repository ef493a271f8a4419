/*
 * Wraps a dimming overlay that has two buttons and a tooltip holder, turning button clicks into
 * CloseDimClickedEvent and FakeActivateClickedEvent and turning method calls into state-machine
 * events. InitializeComponents finds the nodes by id, OnInitialize wires the button clicks to the
 * events, and ToggleDimOn and ToggleDimOff play the overlay's intro and outro states. Each
 * ExpiredDimmingStates_, button and Tooltip_ method sends one event name, matching a States
 * constant, to the state machine of its node.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    [SceneResource("QuestCenter/BingePage/dimExpired.object")]
    public class QuestCenterBingeExpiredDimUiControl : UiControl
    {
        /// <summary>
        /// Event names for the overlay, button and tooltip state machines; the methods below send
        /// these same strings as literals, so a renamed state must be changed in both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        protected ControlNode _expiredDimmingStates;
        protected ControlNode _expiredTooltipHolder;
        protected ButtonNode _expiredDimmingBtn;
        protected ButtonNode _activatePrimeBtn;
        protected ControlNode _tooltip;
        protected SpriteNode _tooltip_activate;
        /// <summary>
        /// Raised when the dimming button is clicked; if nothing is subscribed, the click does
        /// nothing.
        /// </summary>
        public event Action CloseDimClickedEvent;
        public event Action FakeActivateClickedEvent;
        public ControlNode ExpiredTooltipHolder
        {
            get
            {
                return _expiredTooltipHolder;
            }
        }

        public QuestCenterBingeExpiredDimUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// The click handlers attach to fields set in InitializeComponents, so those lookups must
        /// already have run, or this throws on a null button.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _expiredDimmingBtn.Clicked += (() =>
            {
                this.CloseDimClickedEvent?.Invoke();
            });
            _activatePrimeBtn.Clicked += (() =>
            {
                this.FakeActivateClickedEvent?.Invoke();
            });
        }

        public void ToggleDimOn()
        {
            ExpiredDimmingStates_Intro();
        }

        public void ToggleDimOff()
        {
            ExpiredDimmingStates_Outro();
        }

        public void ExpiredDimmingStates_Default()
        {
            _expiredDimmingStates.StateMachine.SendEvent("default");
        }

        public void ExpiredDimmingStates_Intro()
        {
            _expiredDimmingStates.StateMachine.SendEvent("intro");
        }

        public void ExpiredDimmingStates_Outro()
        {
            _expiredDimmingStates.StateMachine.SendEvent("outro");
        }

        public void ExpiredDimmingBtn_Up()
        {
            _expiredDimmingBtn.StateMachine.SendEvent("up");
        }

        public void ActivatePrimeBtn_Up()
        {
            _activatePrimeBtn.StateMachine.SendEvent("up");
        }

        public void Tooltip_Default()
        {
            _tooltip.StateMachine.SendEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.StateMachine.SendEvent("show");
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _expiredDimmingStates = _sceneObject.FindById<ControlNode>("expiredDimmingStates");
            _expiredTooltipHolder = _sceneObject.FindById<ControlNode>("expiredTooltipHolder");
            // Both buttons are looked up under the overlay node rather than the whole scene
            // object, so they must be its descendants and _expiredDimmingStates must be found
            // first.
            _expiredDimmingBtn = _expiredDimmingStates.FindById<ButtonNode>("expiredDimmingBtn");
            _activatePrimeBtn = _expiredDimmingStates.FindById<ButtonNode>("activatePrimeBtn");
            // Likewise the tooltip is searched only inside the holder, and its sprite only inside
            // the tooltip.
            _tooltip = _expiredTooltipHolder.FindById<ControlNode>("tooltip");
            _tooltip_activate = _tooltip.FindById<SpriteNode>("tooltip_activate");
            base.InitializeComponents();
        }
    }
}
