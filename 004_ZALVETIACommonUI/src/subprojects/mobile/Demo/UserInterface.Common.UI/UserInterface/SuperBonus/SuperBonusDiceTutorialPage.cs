/*
 * A single dice tutorial page, loaded from a scene resource chosen by index. It finds its
 * state-machine nodes, passes touches on its touch area to PageClicked and close button clicks to
 * CloseClicked, and offers one method for each state-machine event it sends.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Events;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [NotUniquePerMoment(3)]
    [DynamicSceneResource("SuperBonus/DiceTutorial/page{1}Item.object", AsyncStates.No)]
    public class SuperBonusDiceTutorialPage : UiControl
    {
        #region States

        /// <summary>
        /// Event names sent to the page, close-button-state and close-button state machines. They
        /// must match the event names in the page's scene object.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string On = "on";
            public const string Up = "up";
        }

        #endregion

        protected ControlNode _pageStates;
        protected WidgetNode _touchPage;
        protected ControlNode _closeBtnStates;
        protected ButtonNode _closeBtn;
        public event Action CloseClicked;
        public event Action<WidgetNode, AbstractTouchEvent> PageClicked;

        public SuperBonusDiceTutorialPage(ContainerNode root) : base(root)
        {

        }

        /// <summary>
        /// Subscribes after base.OnInitialize. The button and touch nodes are looked up in
        /// InitializeComponents, so they exist by this point.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _closeBtn.Clicked += CloseBtnOnClicked;
            _touchPage.TouchEvent += OnTouchEvent;
        }
        
        /// <summary>
        /// Passes every kind of touch event on unfiltered. SuperBonusDiceTutorialUiControl decides
        /// which kinds advance the page.
        /// </summary>
        private void OnTouchEvent(WidgetNode sceneNode, AbstractTouchEvent e)
        {
                PageClicked?.Invoke(sceneNode, e);
        }

        private void CloseBtnOnClicked()
        {
            CloseClicked?.Invoke();
        }

        #region StateMachine Methods
        
        public void PageStates_Empty()
        {
            _pageStates.StateMachine.SendEvent(States.Empty);
        }
        
        public void PageStates_Intro()
        {
            _pageStates.StateMachine.SendEvent(States.Intro);
        }
        
        public void PageStates_Outro()
        {
            _pageStates.StateMachine.SendEvent(States.Outro);
        }
        
        /// <summary>
        /// The owner calls either Empty or On to hide or show the close button for this page.
        /// </summary>
        public void CloseBtnStates_Empty()
        {
            _closeBtnStates.StateMachine.SendEvent(States.Empty);
        }
      
        public void CloseBtnStates_On()
        {
            _closeBtnStates.StateMachine.SendEvent(States.On);
        }
        
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        
        #endregion

        #region public components initialization

        /// <summary>
        /// The lookups are nested: touchPage and closeBtnStates must be children of pageStates, and
        /// CloseBtn must be a child of closeBtnStates. The nodes are found before
        /// base.InitializeComponents is called.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pageStates = _sceneObject.FindById<ControlNode>("pageStates");
            _touchPage = _pageStates.FindById<WidgetNode>("touchPage");
            _closeBtnStates = _pageStates.FindById<ControlNode>("closeBtnStates");
            _closeBtn = _closeBtnStates.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
        #endregion
    }
}
