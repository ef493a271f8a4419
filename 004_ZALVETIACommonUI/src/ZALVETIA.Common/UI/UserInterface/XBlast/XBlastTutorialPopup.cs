/*
 * Drives a paged tutorial popup built from a scene object. InitializeComponents finds the root,
 * pages, buttons and placeholder by id, and the base class then does the paging through the
 * overridden properties. Page count and page switching both come from the pages control's state
 * machine, whose states are named by the page pattern. The base turns the prev and next buttons on
 * and off through the enable and disable overrides, which send up or dis to the matching button.
 * Once OnInitialize has run, prev and next clicks go to the base's paging handlers, and page
 * images reach the page factory through SetPages.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    [SceneResource("XBlast/Tutorial/scene.object", AsyncStates.NotAsync)]
    public class XBlastTutorialPopup : TutorialPopupBase<XBlastTutorialPage, XBlastTutorialPageFactory, Unit>
    {
        /// <summary>
        /// Names of the state-machine events sent below; the page names match what
        /// PagesStateNamePattern yields for indexes 0 to 2.
        /// </summary>
        public static class States
        {
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ProjectionBoundsNode _tutorialRoot;

        protected ControlNode _pages;
        protected ButtonNode _nextBtn;
        protected ButtonNode _prevBtn;
        protected ButtonNode _closeBtn;
        protected ControlNode _pagePlaceholder;
        protected WidgetNode _touchPage;

        public XBlastTutorialPopup(ContainerNode node, XBlastTutorialPageFactory pageFactory, Monosyne.Game game) : base(game, node, pageFactory)
        {
        }

        /// <summary>
        /// Enabling a button sends up and disabling it sends dis, both to that same button's state
        /// machine.
        /// </summary>
        protected override void EnableNextButton()
        {
            NextBtn_Up();
        }

        protected override void DisableNextButton()
        {
            NextBtn_Dis();
        }

        protected override void EnablePreviousButton()
        {
            PrevBtn_Up();
        }

        protected override void DisablePreviousButton()
        {
            PrevBtn_Dis();
        }

        /// <summary>
        /// Each child state of the pages state machine counts as one page, so a page added to the
        /// scene without its own state is not counted.
        /// </summary>
        protected override int PagesCount => _pages.StateMachine.Children.Count;
        protected override ContainerNode PagesHolder => _pagePlaceholder;
        protected override Monosyne.Fsm.BaseState PagesStateMachine => _pages.StateMachine;
        /// <summary>
        /// An index formatted into this pattern gives the state name, e.g. index 1 gives page1, the
        /// same event that Pages_Page1 sends.
        /// </summary>
        protected override string PagesStateNamePattern => "page{0}";

        protected override void OnInitialize()
        {
            // base.OnInitialize runs first; the two subscriptions then need _prevBtn and _nextBtn,
            // which InitializeComponents assigns.
            base.OnInitialize();
            _prevBtn.Clicked += ClickPreviousButton;
            _nextBtn.Clicked += ClickNextButton;
        }

        public void SetPages(List<WebImageNode> assets)
        {
            // Only forwards the images to the page factory.
            PageFactory.SetPages(assets);
        }

        public void Pages_Page0()
        {
            _pages.StateMachine.SendEvent("page0");
        }

        public void Pages_Page1()
        {
            _pages.StateMachine.SendEvent("page1");
        }

        public void Pages_Page2()
        {
            _pages.StateMachine.SendEvent("page2");
        }

        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }

        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }

        public void PrevBtn_Up()
        {
            _prevBtn.StateMachine.SendEvent("up");
        }

        public void PrevBtn_Dis()
        {
            _prevBtn.StateMachine.SendEvent("dis");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Every other node is looked up under tutorialRoot, so this lookup must succeed first;
            // ids must match the scene exactly, including the capitalised CloseBtn.
            _tutorialRoot = _sceneObject.FindById<ProjectionBoundsNode>("tutorialRoot");
            _pages = _tutorialRoot.FindById<ControlNode>("pages");
            _nextBtn = _tutorialRoot.FindById<ButtonNode>("nextBtn");
            _prevBtn = _tutorialRoot.FindById<ButtonNode>("prevBtn");
            _closeBtn = _tutorialRoot.FindById<ButtonNode>("CloseBtn");
            _pagePlaceholder = _tutorialRoot.FindById<ControlNode>("pagePlaceholder");
            _touchPage = _tutorialRoot.FindById<WidgetNode>("touchPage");
            // Called after the lookups so that, if the base reads PagesHolder or
            // PagesStateMachine, those fields are already set.
            base.InitializeComponents();
        }
    }
}
