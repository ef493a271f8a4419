/*
 * A boost mode tutorial popup whose pages slide sideways when the user moves between them. Paging
 * is driven by the "pages" node's state machine through PageNavigationBehavior, and the page count
 * is the number of states in that machine. The page factory is handed to the base class, and pages
 * are placed in the PageHolder node. The callback methods forward scene events to the pages and
 * close-button state machines.
 */
namespace ZALVETIA.Common.UI.UserInterface.BoostMode.Tutorial
{
    using System.Threading.Tasks;
    using ZALVETIA.Common.Model.Utils;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using ZALVETIA.Common.UserInterface.BoostMode.Tutorial;
    using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Utils;
    using Slots.Common.Scene.Resources;
    using Unit = Monosyne.Unit;
    using Animator = Monosyne.Animator;
    using System;

    [SceneResource("BoostMode/Tutorial/Tutorial.object")]
    public class BoostTutorialPopup
        : TutorialPopupBase<BoostTutorialPageUiControl, BoostModeTutorialPageFactory, Unit>
    {
        public static class States
        {
            public const string Page0 = "page0";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Page3 = "page3";

            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
        }

        protected ControlNode _pages;
        protected WidgetNode _pageHolder;
        protected ButtonNode _closeBtn;

        public BoostTutorialPopup(
            ContainerNode root,
            Monosyne.Game game,
            BoostModeTutorialPageFactory pageFactory)
            : base(game, root, pageFactory)
        {
        }

        /// <summary>
        /// The count follows the scene: one page per child state of the pages state machine.
        /// </summary>
        protected override int PagesCount => _pages.StateMachine.Children.Count;

        protected override ContainerNode PagesHolder => _pageHolder;

        protected override BaseState PagesStateMachine => null;

        protected override string PagesStateNamePattern => string.Empty;

        /// <summary>
        /// Pages are named page0, page1 and so on in the pages state machine.
        /// </summary>
        protected override System.Collections.Generic.List<IScrollControlsBehavior> GetScrollBehaviorControls()
            => new System.Collections.Generic.List<IScrollControlsBehavior>
            {
                new PageNavigationBehavior(_pages.StateMachine, "page{0}")
            };

        protected override async Task OnPagesTransition(
            BoostTutorialPageUiControl currentPage,
            BoostTutorialPageUiControl newPage,
            TutorialPageMoveDirection moveDirection)
        {
            await base.OnPagesTransition(currentPage, newPage, moveDirection);

            // The new page is placed one page width off to the side it comes from: -1 for a move
            // to the Left, +1 otherwise.
            var currentPageWidth = currentPage.BoundingRect.Width;

            PagesHolder.AddChild(newPage);
            var directionSign = moveDirection == TutorialPageMoveDirection.Left ? -1 : 1;
            newPage.TransformModel.PositionX = currentPageWidth * directionSign;

            // Both pages move one width together over 300 of the animator's time units; with an
            // 800-wide page moving Left, the current page goes from 0 to 800 while the new one
            // goes from -800 to 0.
            using (var animator = new Animator(Game.FramePulse))
            {
                const float animDuration = 300;
                await animator.InterpolateAsync(
                    animDuration,
                    currentPage.TransformModel.PositionX,
                    currentPage.TransformModel.PositionX - (currentPageWidth * directionSign),
                    x =>
                    {
                        currentPage.TransformModel.PositionX = x;
                        newPage.TransformModel.PositionX = x + (currentPageWidth * directionSign);
                    },
                    MathHelper.LinearInterpolation);
            }
        }

        #region Callbacks
        /// <summary>
        /// Scene callbacks: each forwards its event to the matching state machine, the page events
        /// to the pages node and the others to the close button.
        /// </summary>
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

        public void Pages_Page3()
        {
            _pages.StateMachine.SendEvent(States.Page3);
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        #endregion

        protected override void InitializeComponents()
        {
            // The nodes are found before base.InitializeComponents runs, so they are set by the
            // time the base initialisation runs.
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _pageHolder = _sceneObject.FindById<WidgetNode>("PageHolder");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
