/*
 * Extra set tutorial popup that supplies TutorialPopupBase with its scene nodes: the page count,
 * page holder, page state machine and state name pattern come from the tutorial scene, and the
 * base's next and previous enable and disable hooks become up and dis button states.
 * InitializeComponents finds the nodes, OnInitialize wires the previous and next buttons to the
 * base's click handlers, and SetImageLoader passes a page image loader on to the page factory. The
 * Pages_, PrevBtn_, NextBtn_ and CloseBtn_ methods each send one state event for direct control.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ExtraSet;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    #region Resource Settings
    [SceneResource("ExtraSet/Tutorial/scene.object")]
    #endregion
    #region class GenericAlbumExtraSetTutorialPopup
    public class GenericAlbumExtraSetTutorialPopup : TutorialPopupBase<ExtraSetTutorialPageItem, ExtraSetTutorialPageFactory, Unit>
    {
        #region fields
        protected BoundsLayoutElementNode _pagePlaceholder;
        protected WidgetNode _touchPage;
        protected ControlNode _pages;
        protected ButtonNode _prevBtn;
        protected ButtonNode _nextBtn;
        protected ButtonNode _closeBtn;

        #endregion

        #region constructor
        /// <summary>
        /// The base takes the game first and the node second, the reverse of this constructor's
        /// parameter order.
        /// </summary>
        public GenericAlbumExtraSetTutorialPopup(
            ContainerNode node,
            Game game,
            ExtraSetTutorialPageFactory pageFactory)
            : base(game, node, pageFactory)
        {
        }
        #endregion

        #region overriden properties

        /// <summary>
        /// Counts the child states of the pages state machine, so adding a page state in the scene
        /// changes the count with no code change.
        /// </summary>
        protected override int PagesCount => _pages.StateMachine.Children.Count;

        protected override ContainerNode PagesHolder => _pagePlaceholder;

        protected override Monosyne.Fsm.BaseState PagesStateMachine => _pages.StateMachine;

        /// <summary>
        /// Format pattern whose {0} takes a page index; index 0 gives page0, matching States.Page0.
        /// </summary>
        protected override string PagesStateNamePattern => "page{0}";

        #endregion

        #region overriden callbacks

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clicks go straight to the base's ClickPreviousButton and ClickNextButton handlers.
            _prevBtn.Clicked += ClickPreviousButton;
            _nextBtn.Clicked += ClickNextButton;
        }

        /// <summary>
        /// The four overrides below are the base's button hooks; each only switches that button's
        /// visual state between up and dis.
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

        #endregion

        #region public methods

        /// <summary>
        /// The loader receives a page number, the container to fill and a cancellation token, and
        /// returns a task; it is handed to the page factory, and this class does not call it
        /// itself.
        /// </summary>
        public void SetImageLoader(Func<int, ContainerNode, System.Threading.CancellationToken, System.Threading.Tasks.Task> loadPageImageFunction)
        {
            PageFactory.SetImageLoader(loadPageImageFunction);
        }

        public void Pages_Page0()
        {
            _pages.StateMachine.SendEvent("page0");
        }
        public void Pages_Page1()
        {
            _pages.StateMachine.SendEvent("page1");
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

        #endregion

        #region AbstractUiControl members

        protected override void InitializeComponents()
        {
            _pagePlaceholder = _sceneObject.FindById<BoundsLayoutElementNode>("pagePlaceholder");
            _touchPage = _sceneObject.FindById<WidgetNode>("touchPage");
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _prevBtn = _sceneObject.FindById<ButtonNode>("prevBtn");
            _nextBtn = _sceneObject.FindById<ButtonNode>("nextBtn");
            // The close button's scene id is CloseBtn with a capital C, unlike the other ids
            // looked up here.
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }


        #endregion
        #region Supporting classes
        public static class States
        {
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        #endregion
    }
    #endregion
}
