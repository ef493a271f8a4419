/*
 * Drives a three-page carousel whose pages, dots, arrows and swipe area are nodes in the scene,
 * with each visual change made by sending named events to their state machines. Paging itself is
 * handled by the base carousel class: this class supplies the pages and dots holder in
 * OnInitialize and links the arrow buttons to its transitions. It also implements the base class's
 * hooks for reset, swipe and showing or hiding the extra elements. InitializeComponents has to run
 * first, because OnInitialize reads the nodes that it looks up.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent.Carousel
{
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    [SceneResource("LobbyCustomization/Common/BigCarousel.object", AsyncStates.Sync)]
    [NotUniquePerMoment(10)]
    public class BigCarouselUiControl : CarouselBaseUiControl
    {
        /// <summary>
        /// Event names sent to the scene's state machines; they have to match the event names
        /// defined in the BigCarousel scene object.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Center = "center";
            public const string Left = "left";
            public const string Right = "right";
            public const string Empty = "empty";
            public const string Up = "up";
        }

        protected ControlNode _dotsContainerStates;
        protected ControlNode _bigCarousel;
        protected ControlNode _arrowsMachine;
        protected LinearLayoutGroupNode _dotsHolder;
        protected ControlNode _bigCarouselStates;
        protected ButtonNode _leftArrowBtn;
        protected ButtonNode _rightArrowBtn;
        protected WidgetNode _swipeArea;
        protected RenderStatesNode _p3;
        protected RenderStatesNode _p2;
        protected RenderStatesNode _p1;

        public BigCarouselUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Resetting the carousel sends the carousel state node back to its "center" state.
        /// </summary>
        protected override void CarouselReset() => BigCarouselStates_Center();

        /// <summary>
        /// Posts the "left" event to the carousel state node and returns the task from that post,
        /// so the base class can await the move; the right swipe mirrors this with "right".
        /// </summary>
        protected override Task SwipeLeftAsync(System.Threading.CancellationToken token)
            => _bigCarouselStates.PostStateMachineEventAsync(States.Left, CancellationToken);

        protected override Task SwipeRightAsync(System.Threading.CancellationToken token)
            => _bigCarouselStates.PostStateMachineEventAsync(States.Right, CancellationToken);

        /// <summary>
        /// Showing puts the arrows into "show" and the dots into "show"; hiding puts the arrows
        /// into "empty" and the dots into "hide".
        /// </summary>
        protected override void ShowCarouselElements()
        {
            ArrowsMachine_Show();
            DotsContainerStates_Show();
        }

        protected override void HideCarouselElements()
        {
            ArrowsMachine_Empty();
            DotsContainerStates_Hide();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Page order p1, p2, p3 sets the order in which the base class walks the pages.
            Pages = new List<ContainerNode> { _p1, _p2, _p3 };
            DotsHolder = _dotsHolder;
            // The arrow buttons start a transition in the matching direction through the base
            // class, in the same way a swipe does.
            _leftArrowBtn.Clicked += () => OnTransitionAsync(Direction.Left);
            _rightArrowBtn.Clicked += () => OnTransitionAsync(Direction.Right);
        }

        /// <summary>
        /// Each helper sends one named event to one state node without waiting for it.
        /// </summary>
        public void DotsContainerStates_Hide() => _dotsContainerStates.StateMachine.SendEvent(States.Hide);
        public void DotsContainerStates_Show() => _dotsContainerStates.StateMachine.SendEvent(States.Show);
        public void BigCarouselStates_Center() => _bigCarouselStates.StateMachine.SendEvent(States.Center);
        public void BigCarouselStates_Left() => _bigCarouselStates.StateMachine.SendEvent(States.Left);
        public void BigCarouselStates_Right() => _bigCarouselStates.StateMachine.SendEvent(States.Right);
        public void ArrowsMachine_Empty() => _arrowsMachine.StateMachine.SendEvent(States.Empty);
        public void ArrowsMachine_Show() => _arrowsMachine.StateMachine.SendEvent(States.Show);
        public void LeftArrowBtn_Up() => _leftArrowBtn.StateMachine.SendEvent(States.Up);
        public void RightArrowBtn_Up() => _rightArrowBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// The dots holder, carousel state node and arrow buttons are looked up inside nodes found
        /// just before them, so those parent lookups have to come first; the pages and swipe area
        /// are found inside bigCarouselStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dotsContainerStates = _sceneObject.FindById<ControlNode>("dotsContainerStates");
            _bigCarousel = _sceneObject.FindById<ControlNode>("BigCarousel");
            _arrowsMachine = _sceneObject.FindById<ControlNode>("arrowsMachine");
            _dotsHolder = _dotsContainerStates.FindById<LinearLayoutGroupNode>("dotsHolder");
            _bigCarouselStates = _bigCarousel.FindById<ControlNode>("bigCarouselStates");
            _leftArrowBtn = _arrowsMachine.FindById<ButtonNode>("leftArrowBtn");
            _rightArrowBtn = _arrowsMachine.FindById<ButtonNode>("rightArrowBtn");
            _swipeArea = _bigCarouselStates.FindById<WidgetNode>("SwipeArea");
            _p3 = _bigCarouselStates.FindById<RenderStatesNode>("p3");
            _p2 = _bigCarouselStates.FindById<RenderStatesNode>("p2");
            _p1 = _bigCarouselStates.FindById<RenderStatesNode>("p1");
            base.InitializeComponents();
        }
    }
}
