/*
 * Control for the Feature Blast button scene object. InitializeComponents finds the container node
 * and, inside it, the logo button, the tooltip and the action button by id. OnInitialize forwards
 * both buttons' clicks, and the completion of the container's start-state enter action, as public
 * events. The remaining methods drive the nodes by sending named events to their state machines,
 * and the tooltip can also be shown or hidden through awaitable calls.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace Slots.Common.SlotUi.FeatureBlast
{
    [SceneResource("FeatureBlast/Button/FeatureBlast.object", SceneAspect.All)]
    public class FeatureBlastUiControl : UiControl, IFeatureBlastItem, IFeatureBlastTooltipItem
    {
        public event Action LogoClicked;
        public event Action ButtonClicked;
        public event Action StartActionDone;

        protected ControlNode _featureBlastContainer;
        
        protected ButtonNode _logoButton;
        
        protected ControlNode _tooltipFeatureBlast;
        
        protected ButtonNode _featureBlastButton;

        public AbstractNode FeatureTooltip => _tooltipFeatureBlast;

        public FeatureBlastUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // These handlers use fields assigned in InitializeComponents, so that method must have
            // run before this one. Null-conditional invokes make it harmless when an event has no
            // subscribers.
            _logoButton.Clicked += () => { LogoClicked?.Invoke(); };
            _featureBlastButton.Clicked += () => { ButtonClicked?.Invoke(); };
            // States.Start names both the state looked up here and the event that
            // FeatureBlastContainer_Start sends. StartActionDone fires when that state's enter
            // action reports Done.
            _featureBlastContainer.StateMachine.FindStateById(States.Start).EnterAction.Done += () => { StartActionDone?.Invoke(); };
        }

        public Task ShowTooltipAsync()
        {
           // Posts the same event name as States.Show and returns the posting task.
           // TooltipFeatureBlast_Show, by contrast, sends through the state machine without
           // returning a task.
           return _tooltipFeatureBlast.PostStateMachineEventAsync("show");
        }

        public Task HideTooltipAsync()
        {
            return _tooltipFeatureBlast.PostStateMachineEventAsync("hide");
        }

        #region State Machine

        /// <summary>
        /// Event names sent to the container, button and tooltip state machines; the Up constant
        /// serves both buttons.
        /// </summary>
        public static class States
        {
            public const string Start = "start";
            public const string Active = "active";
            public const string Inactive = "inactive";
            public const string Up = "up";

            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            
            public const string Disable = "disable";
        }

        public void FeatureBlastContainer_Start()
        {
            _featureBlastContainer.StateMachine.SendEvent(States.Start);
        }

        public void FeatureBlastContainer_Active()
        {
            _featureBlastContainer.StateMachine.SendEvent(States.Active);
        }

        public void FeatureBlastContainer_Inactive()
        {
            _featureBlastContainer.StateMachine.SendEvent(States.Inactive);
        }

        public void LogoButton_Up()
        {
            _logoButton.StateMachine.SendEvent(States.Up);
        }

        public void TooltipFeatureBlast_Default()
        {
            _tooltipFeatureBlast.StateMachine.SendEvent(States.Default);
        }

        public void TooltipFeatureBlast_Show()
        {
            _tooltipFeatureBlast.StateMachine.SendEvent(States.Show);
        }

        public void TooltipFeatureBlast_Hide()
        {
            _tooltipFeatureBlast.StateMachine.SendEvent(States.Hide);
        }

        public void FeatureBlastButton_Up()
        {
            _featureBlastButton.StateMachine.SendEvent(States.Up);
        }
        
        public void FeatureBlastButton_Disable()
        {
            _featureBlastButton.StateMachine.SendEvent(States.Disable);
        }

        #endregion

        protected override void InitializeComponents()
        {            
            // The other three nodes are searched only inside this container, so it must be found
            // first.
            _featureBlastContainer  = _sceneObject.FindById<ControlNode>("featureBlastContainer");

            // find in container
            _logoButton             = _featureBlastContainer.FindById<ButtonNode>("logoButton");

            // find in container
            _tooltipFeatureBlast = _featureBlastContainer.FindById<ControlNode>("tooltipFeatureBlast");

            // find in container
            _featureBlastButton     = _featureBlastContainer.FindById<ButtonNode>("featureBlastButton");

            // Base initialization runs only after all four fields are assigned.
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Explicit implementation that exposes the base root to IFeatureBlastItem consumers.
        /// </summary>
        AbstractNode IFeatureBlastItem.Root => base.Root;
    }
}
