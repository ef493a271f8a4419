/*
 * Paged paytable popup that moves through pages by posting page1, page2 and so on to a page node.
 * The page count is the number of child states in that node's state machine. Back and next clicks
 * change the current page by one, and UpdatePage clamps it, posts the page event, and sets each
 * arrow to up or dis and enabled or disabled, so neither arrow can move past an end. The
 * back-to-game button closes the popup.
 */
using System;
using System.Linq;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3
{
    [SceneResource("game272/slot/popups/paytable/scene.object")]
    public class PaytablePopup : PopupV3Layout<Unit>, IPaytable
    {
        private const int FirstPage = 1;

        protected ControlNode _page;
        protected ButtonNode _backtogame_button;
        protected ButtonNode _next_button;
        protected ButtonNode _back_button;

        /// <summary>
        /// The popup declares the Required value for portrait orientation.
        /// </summary>
        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Required;

        /// <summary>
        /// Falls back to 4 when the page node, its state machine or its children are null.
        /// </summary>
        protected int PagesCount => _page?.StateMachine?.Children?.Count ?? 4;

        [Obsolete("Will be removed with the v2 version of the popup.")]
        public TransformModel TransformModelPaytable => TransformModel;

        private int _currentPageNumber = FirstPage;

        public PaytablePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Keeps the node found in InitializeComponents; only when that lookup gave null is the
            // first ControlNode of the scene used.
            _page = _page ?? _sceneObject.FindByType<ControlNode>().FirstOrDefault();
            // Every initialization starts again on the first page.
            _currentPageNumber = FirstPage;

            _back_button.Clicked += () =>
            {
                // Not clamped here; UpdatePage clamps the value and writes back the page actually
                // shown.
                _currentPageNumber -= 1;
                UpdatePage(_page, _currentPageNumber);
            };

            _next_button.Clicked += () =>
            {
                _currentPageNumber += 1;
                UpdatePage(_page, _currentPageNumber);
            };


            // The first call sets the initial page and puts back into dis and disabled.
            UpdatePage(_page, _currentPageNumber);

            _backtogame_button.Clicked += () => Close();
        }


        protected virtual void UpdatePage(ControlNode page, int pageNumber)
        {
            // With 4 pages, 0 becomes 1 and 5 becomes 4, so repeated clicks at an end leave the
            // page unchanged.
            pageNumber = MathHelper.Clamp(pageNumber, FirstPage, PagesCount);

            page.PostStateMachineEvent($"page{pageNumber}");
            // On the first page back goes to dis and is disabled; on the last page next does the
            // same.
            _back_button.PostStateMachineEvent(pageNumber > FirstPage ? States.Up : States.Dis);
            _back_button.Disabled = pageNumber <= FirstPage;
            _next_button.PostStateMachineEvent(pageNumber < PagesCount ? States.Up : States.Dis);
            _next_button.Disabled = pageNumber >= PagesCount;

            // Writes the clamped value back so the stored page never drifts past the ends.
            _currentPageNumber = pageNumber;
        }

        /// <summary>
        /// Event names for the page node and the arrow buttons; UpdatePage also builds page events
        /// from the number directly.
        /// </summary>
        public static class States
        {
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Page3 = "page3";
            public const string Page4 = "page4";
            public const string Page5 = "page5";

            public const string Up = "up";
            public const string Dis = "dis";
        }
        public void Page_Page1()
        {
			_page.StateMachine.SendEvent(States.Page1);
        }
        public void Page_Page2()
        {
			_page.StateMachine.SendEvent(States.Page2);
        }
        public void Page_Page3()
        {
			_page.StateMachine.SendEvent(States.Page3);
        }
        public void Page_Page4()
        {
			_page.StateMachine.SendEvent(States.Page4);
        }
        public void Page_Page5()
        {
			_page.StateMachine.SendEvent(States.Page5);
        }
		
        public void BacktogameButton_Up()
        {
			_backtogame_button.StateMachine.SendEvent(States.Up);
        }
		
        public void NextButton_Up()
        {
			_next_button.StateMachine.SendEvent(States.Up);
        }
        public void NextButton_Dis()
        {
			_next_button.StateMachine.SendEvent(States.Dis);
        }
		
        public void BackButton_Up()
        {
			_back_button.StateMachine.SendEvent(States.Up);
        }
        public void BackButton_Dis()
        {
			_back_button.StateMachine.SendEvent(States.Dis);
        }
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<ControlNode>("page");
            _backtogame_button = _sceneObject.FindById<ButtonNode>("backtogame_button");
            _next_button = _sceneObject.FindById<ButtonNode>("next_button");
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");
            base.InitializeComponents();
        }
    }
}
