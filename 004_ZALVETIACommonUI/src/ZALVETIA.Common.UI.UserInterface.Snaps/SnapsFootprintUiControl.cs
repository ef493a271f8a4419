/*
 * Shows one footprint sprite that can face left or right through a single footPrintsStates node.
 * The Orientation setter sends the left or right event only when the value actually changes.
 * PlayIntroAsync plays the intro variant for the current orientation and waits a fixed 60 ms, not
 * for the animation. Height and YOffset expose the bounding height and vertical position, for
 * callers that stack footprints.
 */
namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    using Monosyne;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    [DynamicSceneResource("Snaps/SidePanel/footPrints.object")]
    [NotUniquePerMoment(10)]
    public class SnapsFootprintUiControl : UiControl
    {
        protected ControlNode _footPrintsStates;

        private FootprintOrientation _orientation;

        public FootprintOrientation Orientation
        {
            get => _orientation;
            set
            {
                // Setting the value it already holds sends nothing, including the enum's default
                // while the field is still at its initial value.
                if (_orientation == value) return;

                if (value == FootprintOrientation.Left)
                {
                    FootPrintsStates_Left();
                }
                else
                {
                    FootPrintsStates_Right();
                }

                // The field is stored after the event is sent, so PlayIntroAsync picks the intro
                // matching the last orientation that was set.
                _orientation = value;
            }
        }

        public int Height => BoundingRect.Height;

        public float YOffset
        {
            get => TransformModel.PositionY;
            set => TransformModel.PositionY = value;
        }

        /// <summary>
        /// Length of the wait in PlayIntroAsync, in milliseconds.
        /// </summary>
        private const int FootprintIntroDurationMs = 60;

        public SnapsFootprintUiControl(ContainerNode rootNode) : base(rootNode) { }

        public static class States
        {
            public const String Left = "left";
            public const String Right = "right";
            public const String LeftIntro = "leftIntro";
            public const String RightIntro = "rightIntro";
        }

        /// <summary>
        /// Completion is timed by GameTimer, not by the state machine, so a longer intro animation
        /// can still be running when the task finishes.
        /// </summary>
        public Task PlayIntroAsync(CancellationToken token)
        {
            if (_orientation == FootprintOrientation.Left)
            {
                FootPrintsStates_LeftIntro();
            }
            else
            {
                FootPrintsStates_RightIntro();
            }

            return GameTimer.Wait(FootprintIntroDurationMs, null, token);
        }

        public void FootPrintsStates_Left() => _footPrintsStates.StateMachine.SendEvent(States.Left);
        public void FootPrintsStates_Right() => _footPrintsStates.StateMachine.SendEvent(States.Right);
        public void FootPrintsStates_LeftIntro() => _footPrintsStates.StateMachine.SendEvent(States.LeftIntro);
        public void FootPrintsStates_RightIntro() => _footPrintsStates.StateMachine.SendEvent(States.RightIntro);

        protected override void InitializeComponents()
        {
            // base.InitializeComponents runs after the node is resolved, so the orientation
            // helpers have a node to send to.
            _footPrintsStates = _sceneObject.FindById<ControlNode>("footPrintsStates");

            base.InitializeComponents();
        }
    }
}
