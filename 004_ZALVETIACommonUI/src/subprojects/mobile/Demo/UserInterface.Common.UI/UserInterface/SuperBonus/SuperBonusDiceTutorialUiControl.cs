/*
 * A pop-up that steps through tutorial pages 0 to 2. It creates the first page when initialized,
 * and each tap plays the current page's outro and creates the next page, or closes the pop-up on
 * the last page. Pages are added to TutorialPages in creation order, so a page's position in the
 * list equals its index. The page-dot indicator and the close button state follow _currentIndex.
 */
using System.Collections.Generic;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    [SceneResource("SuperBonus/DiceTutorial/scene.object", AsyncStates.No)]
    public class SuperBonusDiceTutorialUiControl : PopupV3Layout<bool>
    {
        protected BoundsLayoutElementNode _pagesPlaceholder;
        protected ControlNode _pages;
        public List<SuperBonusDiceTutorialPage> TutorialPages { get; }
        public bool IsTutorialAvailable { get; set; }
        /// <summary>
        /// Both the current page index and its position in TutorialPages. This holds only because
        /// pages are created in order starting from FirstPageIndex.
        /// </summary>
        private int _currentIndex = FirstPageIndex;

        private const int FirstPageIndex = 0;
        private const int LastPageIndex = 2;

        private readonly SuperBonusDiceTutorialPageFactory _pageFactory;

        #region States

        public static class States
        {
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            CreatePage(FirstPageIndex);
        }

        public SuperBonusDiceTutorialUiControl(ContainerNode root, SuperBonusDiceTutorialPageFactory pageFactory) : base(root)
        {
            TutorialPages = new List<SuperBonusDiceTutorialPage>();
            _pageFactory = pageFactory;
        }

        /// <summary>
        /// Attaches the page to the placeholder and plays its intro. It then moves the index and
        /// dot indicator to the page before subscribing and storing it.
        /// </summary>
        private void CreatePage(int index)
        {
            var page = _pageFactory.GetPage<SuperBonusDiceTutorialPage>(index);
            _pagesPlaceholder.AddChild(page);
            page.PageStates_Intro();
            _currentIndex = index;
            SwitchPageDot(_currentIndex);
            Subscribe(page);
            TutorialPages.Add(page);
        }

        /// <summary>
        /// Indexes outside 0 to 2 leave the dot indicator unchanged.
        /// </summary>
        private void SwitchPageDot(int index)
        {
            switch (index)
            {
                case 0:
                    Pages_Page0();
                    break;
                case 1:
                    Pages_Page1();
                    break;
                case 2:
                    Pages_Page2();
                    break;
            }
        }

        private void Subscribe(SuperBonusDiceTutorialPage page)
        {
            page.PageClicked += OnTouchEvent;
            page.CloseClicked += Close;
        }

        /// <summary>
        /// Only the TouchEvent subtype advances the tutorial, and other touch events are ignored.
        /// On page 1, a tap plays page 1's outro, creates page 2 and then shows its close button.
        /// On page 2, a tap closes the pop-up.
        /// </summary>
        private void OnTouchEvent(WidgetNode sceneObject, Monosyne.Events.AbstractTouchEvent e)
        {
            if (!(e is Monosyne.Events.TouchEvent))
            {
                return;
            }
            TutorialPages[_currentIndex].PageStates_Outro();
            if (_currentIndex == LastPageIndex)
            {
                Close();
                return;
            }
            CreatePage(_currentIndex + 1);
            SetCloseButtonState();
        }

        /// <summary>
        /// The close button is visible on the last page, or on any page when IsTutorialAvailable is
        /// false. CreatePage does not call this, so the first page's close button depends on the
        /// caller calling it after creation.
        /// </summary>
        public void SetCloseButtonState()
        {
            if (_currentIndex == LastPageIndex || !IsTutorialAvailable)
            {
                TutorialPages[_currentIndex].CloseBtnStates_On();
                return;
            }
            TutorialPages[_currentIndex].CloseBtnStates_Empty();
        }

        private void UnSubscribe(SuperBonusDiceTutorialPage page)
        {
            page.PageClicked -= OnTouchEvent;
            page.CloseClicked -= Close;
        }
        
        /// <summary>
        /// Unsubscribes from every page before clearing the list, so pages still alive after
        /// disposal cannot call OnTouchEvent or Close on this pop-up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var page in TutorialPages)
                {
                    UnSubscribe(page);
                }
                TutorialPages.Clear();
            }
            base.Dispose(disposing);
        }

        #region StateMachine Methods

        public void Pages_Page0()
        {
            _pages.StateMachine.SendEvent(States.Page0);
        }

        public void Pages_Page1()
        {
            _pages.StateMachine.SendEvent(States.Page1);
        }
    
        public void Pages_Page2()
        {
            _pages.StateMachine.SendEvent(States.Page2);
        }
        
        #endregion
        

        #region public components initialization

        protected override void InitializeComponents()
        {
            _pagesPlaceholder = _sceneObject.FindById<BoundsLayoutElementNode>("pagesPlaceholder");
            _pages = _sceneObject.FindById<ControlNode>("pages");
            base.InitializeComponents();
        }
        #endregion
    }
}
