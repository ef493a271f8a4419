/*
 * Drives a paged tutorial popup by plugging this scene's nodes into TutorialPopupBase. The
 * overrides give the base the page placeholder, the pages state machine, its child count and the
 * "page{0}" name pattern. The enable and disable overrides turn the base's arrow requests into
 * button state events. Page content comes from QuestCenterTutorialPageFactory, which gets URLs
 * through SetPageUrls and is disposed along with the popup. OnInitialize subscribes to buttons
 * that InitializeComponents looks up, so the lookups must already have run.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Tutorial
{
    [SceneResource("QuestCenter/Tutorial/scene.object")]
    public class QuestCenterTutorialPopup : TutorialPopupBase<QuestCenterTutorialPage, QuestCenterTutorialPageFactory,
        Unit>
    {
        /// <summary>
        /// Counts every child state of the pages machine, so a child that is not a page would still
        /// count as one; with five child states the base sees five pages.
        /// </summary>
        protected override int PagesCount => _pages.StateMachine.Children.Count;

        protected override ContainerNode PagesHolder => _pagePlaceholder;

        protected override BaseState PagesStateMachine => _pages.StateMachine;

        /// <summary>
        /// Formatted with a page index to build a state name, so index 3 gives "page3", which
        /// matches States.Page3.
        /// </summary>
        protected override string PagesStateNamePattern => "page{0}";

        #region Scene components

        #region Declaration of scene components

        protected BoundsLayoutElementNode _pagePlaceholder;
        protected WidgetNode _touchPage;
        protected ControlNode _pages;
        protected ButtonNode _prevBtn;
        protected ButtonNode _nextBtn;
        protected ButtonNode _closeBtn;
        protected ControlNode _videoBtnStates;
        protected ButtonNode _videoBtn;

        #endregion

        /// <summary>
        /// Names of the events that the wrapper methods below send; the methods repeat the same
        /// literals instead of reading these constants.
        /// </summary>
        public static class States
        {
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Page3 = "page3";
            public const string Page4 = "page4";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Hide = "hide";
            public const string Show = "show";
        }

        #region Scene components state machine API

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
        public void Pages_Page3()
        {
            _pages.StateMachine.SendEvent("page3");
        }
        public void Pages_Page4()
        {
            _pages.StateMachine.SendEvent("page4");
        }
        public void PrevBtn_Up()
        {
            _prevBtn.StateMachine.SendEvent("up");
        }
        public void PrevBtn_Dis()
        {
            _prevBtn.StateMachine.SendEvent("dis");
        }
        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }
        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        public void VideoBtnStates_Hide()
        {
            _videoBtnStates.StateMachine.SendEvent("hide");
        }
        public void VideoBtnStates_Show()
        {
            _videoBtnStates.StateMachine.SendEvent("show");
        }
        public void VideoBtn_Up()
        {
            _videoBtn.StateMachine.SendEvent("up");
        }

        #endregion

        #region Initialization of scene components

        protected override void InitializeComponents()
        {
            _pagePlaceholder = _sceneObject.FindById<BoundsLayoutElementNode>("pagePlaceholder");
            _touchPage = _sceneObject.FindById<WidgetNode>("touchPage");
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _prevBtn = _sceneObject.FindById<ButtonNode>("prevBtn");
            _nextBtn = _sceneObject.FindById<ButtonNode>("nextBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _videoBtnStates = _sceneObject.FindById<ControlNode>("videoBtnStates");
            // videoBtn is searched only inside videoBtnStates, so that container must be assigned
            // first; base.InitializeComponents runs only after every field is set.
            _videoBtn = _videoBtnStates.FindById<ButtonNode>("videoBtn");
            base.InitializeComponents();
        }

        #endregion

        #endregion

        public QuestCenterTutorialPopup(ContainerNode node, QuestCenterTutorialPageFactory pageFactory, Game game)
            : base(game, node, pageFactory)
        {
        }


        protected override void OnInitialize()
        {
            // The base runs first; then the arrow clicks go to the base's page-stepping handlers,
            // and the close click calls Close directly.
            base.OnInitialize();

            _prevBtn.Clicked += ClickPreviousButton;
            _nextBtn.Clicked += ClickNextButton;

            _closeBtn.Clicked += Close;
        }

        /// <summary>
        /// These four hooks turn the base's enable and disable requests into "up" and "dis" events
        /// on the arrow buttons' state machines.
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
        /// Hands the map straight to the factory; the popup keeps no copy of it.
        /// </summary>
        public void SetPageUrls(IDictionary<string, string> pageUrls)
        {
            PageFactory.SetPageUrls(pageUrls);
        }

        /// <summary>
        /// The factory is disposed only when disposing is true, and the null-conditional call skips
        /// a missing factory; base.Dispose runs afterwards in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PageFactory?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
