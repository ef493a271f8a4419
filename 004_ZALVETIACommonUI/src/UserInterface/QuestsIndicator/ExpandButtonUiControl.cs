/*
 * Wraps a scene object that an expand button's layout element uses, and drives the state machines
 * of three of its child nodes by sending named events. InitializeComponents finds those nodes, so
 * it must run before any other member is used, because each member dereferences them. Callers
 * click through by subscribing to SwipeButtonClicked. They change visuals either by awaiting
 * ShowAsync and HideAsync or by calling the fire-and-forget helpers that send a single event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    [SceneResource("QuestsIndicator/SidePanel/QuestSidePanelExpandButton.object")]
    public class ExpandButtonUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Event names sent to the node state machines; they must match the state names in the
        /// scene resource.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string ShowDQBtn = "showDQBtn";
            public const string HideDQBtn = "hideDQBtn";
            public const string StaticDQBtn = "staticDQBtn";
            public const string Up = "up";
            public const string One = "one";
            public const string Two = "two";
            public const string Three = "three";
        }
        
        #region Event

        public event Action SwipeButtonClicked
        {
            // Forwards the subscription to the button node, so adding a handler before
            // InitializeComponents throws a NullReferenceException.
            add => _swipeButton.Clicked += value;
            remove => _swipeButton.Clicked -= value;
        }

        #endregion
        
        #region Components

        
        protected ControlNode _btnStates;
        protected ButtonNode _swipeButton;
        protected ControlNode _soundHolders;
        
        #endregion

        #region Constructor

        public ExpandButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #endregion
        
        #region Methods

        public Task ShowAsync(CancellationToken token)
        {
            // The literal equals States.ShowDQBtn; unlike the SendEvent helpers, this returns a
            // Task the caller can await or cancel.
            return _btnStates.PostStateMachineEventAsync("showDQBtn", token);
        }
        
        public Task HideAsync(CancellationToken token)
        {
            return _btnStates.PostStateMachineEventAsync("hideDQBtn", token);
        }
        
        public void BtnStates_Default() => _btnStates.StateMachine.SendEvent(States.Default);

        public void BtnStates_ShowDQBtn() => _btnStates.StateMachine.SendEvent(States.ShowDQBtn);

        public void BtnStates_HideDQBtn() => _btnStates.StateMachine.SendEvent(States.HideDQBtn);

        public void BtnStates_StaticDQBtn() => _btnStates.StateMachine.SendEvent(States.StaticDQBtn);

        /// <summary>
        /// This targets the button's own state machine, not the btnStates container.
        /// </summary>
        public void SwipeButton_Up() => _swipeButton.StateMachine.SendEvent(States.Up);

        public void SoundHolders_One() => _soundHolders.StateMachine.SendEvent(States.One);

        public void SoundHolders_Two() => _soundHolders.StateMachine.SendEvent(States.Two);

        public void SoundHolders_Three() => _soundHolders.StateMachine.SendEvent(States.Three);

        protected override void InitializeComponents()
        {
            _btnStates = _sceneObject.FindById<ControlNode>("btnStates");
            // Both lookups search under btnStates rather than the whole scene object, so these
            // nodes must be its descendants and btnStates must be assigned first.
            _swipeButton = _btnStates.FindById<ButtonNode>("swipeButton");
            _soundHolders = _btnStates.FindById<ControlNode>("soundHolders");
            
            base.InitializeComponents();
        }
        #endregion

    }
}
