/*
 * Lays out a tutorial popup with a close button and one slot that holds the current page. Callers
 * attach handlers through CloseBtnClick, which forwards to the button's Clicked event, and change
 * pages with SetActivePage.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    [SceneResource("CoinDozer/Tutorial/scene.object")]
    public class CoinDozerTutorialUiControl : PopupV3Layout<Unit>
    {
        //Protected members
        
        protected ControlNode _tutorialStates;
        protected ButtonNode _closeBtn;
        protected ContainerNode _page1;
        protected BoundsLayoutElementNode _pagesPlaceholder;
        

        //Public event
        
        public event Action CloseBtnClick
        {
            // _closeBtn is null until InitializeComponents runs, so handlers must be attached
            // after setup.
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        
        //Public properties

        public ContainerNode PagesPlaceHolder => _pagesPlaceholder;

        
        //Public constructors

        public CoinDozerTutorialUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        
        //Public methods

        public void SetActivePage(CoinDozerTutorialPage page)
        {
            _pagesPlaceholder.SetSingleChild(page);
        }

        
        public void CloseBtn_Up()
        {
            // Sends the Up event name to the close button's own state machine.
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        
        //Protected methods

        protected override void InitializeComponents()
        {
            // The placeholder is found under page1, which is under tutorialStates, so these
            // lookups must run in this order.
            _tutorialStates = _sceneObject.FindById<ControlNode>("tutorialStates");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _page1 = _tutorialStates.FindById<ContainerNode>("page1");
            _pagesPlaceholder = _page1.FindById<BoundsLayoutElementNode>("pagesPlaceholder");
            
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
