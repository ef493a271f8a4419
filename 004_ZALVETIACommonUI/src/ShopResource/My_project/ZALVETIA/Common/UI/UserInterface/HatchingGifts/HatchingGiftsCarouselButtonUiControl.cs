/*
 * Drives the hatching gifts carousel button by sending named events to the state machines of two
 * scene nodes: btnStates, which is also exposed as Button, and the type node nested inside it.
 * InitializeComponents looks up both nodes. OnInitialize builds a table that lets callers pass a
 * CarouselButtonState to ChangeState instead of calling the event methods directly. Each public
 * method only posts one event string from States, and the node's state machine in the scene
 * decides what is then shown.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("BottomPanelCarousel/HatchingGifts/hatchingGiftsButton.object", AsyncStates.ScenePreload)]
    public class HatchingGiftsCarouselButtonUiControl : UiControl, IUserCenterCarouselButton
    {
        /// <summary>
        /// Filled in OnInitialize and read by ChangeState, so calling ChangeState before
        /// initialization fails on the null dictionary.
        /// </summary>
        Dictionary<CarouselButtonState, Action> _updateStateDictionary;
        public static class States
        {
            /// <summary>
            /// State of node: btnStates
            /// </summary>
            public const string Up = "up";

            /// <summary>
            /// State of node: btnStates
            /// </summary>
            public const string Loading = "loading";

            /// <summary>
            /// State of node: btnStates
            /// </summary>
            public const string HideButton = "hide_button";

            /// <summary>
            /// State of node: btnStates
            /// </summary>
            public const string Maintenance = "maintenance";

            /// <summary>
            /// State of node: type
            /// </summary>
            public const string Collect = "collect";

            /// <summary>
            /// State of node: type
            /// </summary>
            public const string ToScrollCenter = "toScrollCenter";
        }
        public HatchingGiftsCarouselButtonUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Ready maps to the up event. HideButton and the type events have no entry here and
            // can only be reached through their own methods.
            _updateStateDictionary = new Dictionary<CarouselButtonState, Action>
            {
                { CarouselButtonState.Loading, BtnStates_Loading }, { CarouselButtonState.Maintenance, BtnStates_Maintenance }, { CarouselButtonState.Ready, BtnStates_Up }
            };
        }

        public ButtonNode Button
        {
            get { return _btnStates; }
        }

        public void ChangeState(CarouselButtonState state)
        {
            // A state with no entry is ignored, so passing an unmapped state leaves the button as
            // it was.
            if (_updateStateDictionary.ContainsKey(state))
                _updateStateDictionary[state].Invoke();
        }

        public void BtnStates_Up()
        {
            _btnStates.StateMachine.SendEvent(States.Up);
        }

        public void BtnStates_Loading()
        {
            _btnStates.StateMachine.SendEvent(States.Loading);
        }

        public void BtnStates_HideButton()
        {
            _btnStates.StateMachine.SendEvent(States.HideButton);
        }

        public void BtnStates_Maintenance()
        {
            _btnStates.StateMachine.SendEvent(States.Maintenance);
        }

        public void Type_Collect()
        {
            _type.StateMachine.SendEvent(States.Collect);
        }

        public void Type_ToScrollCenter()
        {
            _type.StateMachine.SendEvent(States.ToScrollCenter);
        }

        protected ButtonNode _btnStates;
        protected ControlNode _type;
        protected override void InitializeComponents()
        {
            _btnStates = _sceneObject.FindById<ButtonNode>("btnStates");
            // The type node is searched under btnStates, so btnStates must be found first.
            // base.InitializeComponents runs only after both fields are set.
            _type = _btnStates.FindById<ControlNode>("type");
            base.InitializeComponents();
            
        }
        
    }
}
