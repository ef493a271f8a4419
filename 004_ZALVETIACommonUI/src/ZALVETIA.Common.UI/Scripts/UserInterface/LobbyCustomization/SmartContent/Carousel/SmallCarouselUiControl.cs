/*
 * Three-page carousel whose swipes, reset and dot visibility are states of two scene nodes.
 * InitializeComponents finds the holders, and OnInitialize hands them to the base as Pages and
 * DotsHolder. The base then drives transitions through the overrides here: swipes post left or
 * right to smallCarouselStates, reset sends center, and the dots container is shown or hidden.
 * StartAutoRotationAsync moves one item to the right after each interval until the control is
 * disposed.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent.Carousel
{
    [SceneResource("LobbyCustomization/Common/SmallCarousel.object")]
    [NotUniquePerMoment(10)]
    public class SmallCarouselUiControl : CarouselBaseUiControl
    {
        protected ControlNode _dotsContainerStates;
        protected ControlNode _smallCarouselStates;
        protected LinearLayoutGroupNode _dotsHolder;
        protected ContainerNode _smallCarouselHolder0;
        protected ContainerNode _smallCarouselHolder1;
        protected ContainerNode _smallCarouselHolder2;

        public SmallCarouselUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Called by the base after each swipe, before the item moves into the middle page.
        /// </summary>
        protected override void CarouselReset()
        {
            SmallCarouselStates_Center();
        }

        protected override System.Threading.Tasks.Task SwipeLeftAsync(System.Threading.CancellationToken token)
        {
            // The returned task is awaited by the base alongside the dot animation before the
            // pages are reset.
            return _smallCarouselStates.PostStateMachineEventAsync(States.Left, CancellationToken);
        }

        protected override System.Threading.Tasks.Task SwipeRightAsync(System.Threading.CancellationToken token)
        {
            return _smallCarouselStates.PostStateMachineEventAsync(States.Right, CancellationToken);
        }

        protected override void ShowCarouselElements()
        {
            DotsContainerStates_Show();
        }

        protected override void HideCarouselElements()
        {
            DotsContainerStates_Hide();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Order matters: index 0 is filled when moving Left, 1 is the visible page and 2 is
            // filled when moving Right. These fields must already be set by InitializeComponents,
            // or Pages holds nulls.
            Pages = new List<ContainerNode>
            {
                _smallCarouselHolder0,
                _smallCarouselHolder1,
                _smallCarouselHolder2
            };

            DotsHolder = _dotsHolder;
        }

        public async System.Threading.Tasks.Task StartAutoRotationAsync(int rotationIntervalMillis)
        {
            while (!IsDisposed)
            {
                // With one item or none, the transition that follows does nothing, so the loop
                // just keeps waiting.
                await GameTimer.Wait(rotationIntervalMillis, Game.FramePulse, CancellationToken);

                await OnTransitionAsync(Direction.Right);
            }
        }

        public void DotsContainerStates_Hide()
        {
            _dotsContainerStates.StateMachine.SendEvent(States.Hide);
        }

        public void DotsContainerStates_Show()
        {
            _dotsContainerStates.StateMachine.SendEvent(States.Show);
        }

        public void SmallCarouselStates_Center()
        {
            _smallCarouselStates.StateMachine.SendEvent(States.Center);
        }

        public void SmallCarouselStates_Left()
        {
            _smallCarouselStates.StateMachine.SendEvent(States.Left);
        }

        public void SmallCarouselStates_Right()
        {
            _smallCarouselStates.StateMachine.SendEvent(States.Right);
        }

        /// <summary>
        /// Hide and show are for the dots container; center, left and right are for the carousel
        /// strip.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Center = "center";
            public const string Left = "left";
            public const string Right = "right";
        }

        protected override void InitializeComponents()
        {
            _dotsContainerStates = _sceneObject.FindById<ControlNode>("dotsContainerStates");
            _smallCarouselStates = _sceneObject.FindById<ControlNode>("smallCarouselStates");
            // These lookups search inside the two state nodes, so they must follow the lookups
            // above.
            _dotsHolder = _dotsContainerStates.FindById<LinearLayoutGroupNode>("dotsHolder");
            _smallCarouselHolder0 = _smallCarouselStates.FindById<ContainerNode>("smallCarouselHolder0");
            _smallCarouselHolder1 = _smallCarouselStates.FindById<ContainerNode>("smallCarouselHolder1");
            _smallCarouselHolder2 = _smallCarouselStates.FindById<ContainerNode>("smallCarouselHolder2");

            base.InitializeComponents();
        }
    }
}
