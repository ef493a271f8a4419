/*
 * Moves one trail node in a straight line from a source point to a destination point. On
 * initialization it sends showTrail, so the trail is visible before any move. RunAnimationAsync
 * rotates the node to face the destination, offsets both end positions by the node's half-height,
 * and returns the task of an eased move. The move's duration grows linearly with the distance
 * travelled.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    [NotUniquePerMoment(2)]
    [SceneResource("SpotTheDiff/MainPage/trail.object")]
    public class SpotTheDiffTrailUiControl : UiControl
    {
        #region UI nodes

        protected ControlNode _trailStates;

        #endregion UI nodes

        public SpotTheDiffTrailUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            TrailStates_ShowTrail();
        }

        #region Public methods

        /// <summary>
        /// Positions and rotates the node synchronously, then returns the move's task. Cancelling
        /// the token is passed on to StartActionSafeAsync.
        /// </summary>
        public Task RunAnimationAsync(Vector2D sourceCenter, Vector2D destCenter, CancellationToken token)
        {
            const double ANIMATION_DURATON_TIME = 600d;
            const double MAX_DISTANCE = 600d;

            // Euclidean distance between the two centers.
            double destinationDistance = Math.Sqrt(Math.Pow(sourceCenter.X - destCenter.X, 2.0f) + Math.Pow(sourceCenter.Y - destCenter.Y, 2.0f));
            float radius = _trailStates.BoundingRect.Height * 0.5f;
            // The duration scales linearly with no cap. A distance of 300 gives 600*300/600 = 300,
            // 600 gives 600, 1200 gives 1200, and zero distance gives 0.
            int duration = (int)(ANIMATION_DURATON_TIME * destinationDistance / MAX_DISTANCE);

            // Direction from source to destination in radians. It is converted to degrees for the
            // node's Angle.
            double angle = Math.Atan2(destCenter.Y - sourceCenter.Y, destCenter.X - sourceCenter.X);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);

            double destinationXOffset = radius * cos;
            double destinationYOffset = radius * sin;

            _trailStates.TransformModel.Angle = Convert.ToSingle(angle * 180 / Math.PI);

            // Each end point is the center plus radius*(sin, -cos), minus radius*(cos, sin). For a
            // rightward move (angle 0) with radius r, source (0,0) becomes (-r,-r) and destination
            // (300,0) becomes (300-r,-r).
            _trailStates.TransformModel.PositionX = Convert.ToSingle(sourceCenter.X + radius * sin - destinationXOffset);
            _trailStates.TransformModel.PositionY = Convert.ToSingle(sourceCenter.Y - radius * cos - destinationYOffset);

            Vector2D destinationPosition = new Vector2D
            (
                Convert.ToSingle(destCenter.X + radius * sin - destinationXOffset),
                Convert.ToSingle(destCenter.Y - radius * cos - destinationYOffset)
            );

            // Position is interpolated linearly, and the timing eases out quadratically, so the
            // trail slows as it nears the destination.
            var moveAction = new MoveToPosition(_trailStates, destinationPosition, duration)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                .WithTimeFunction(Quad.EaseOutOnUnitIntervalDelegate);

            return _trailStates.FramePulse.StartActionSafeAsync(moveAction, token);
        }

        #endregion Public methods

        #region State Machine calls

        public void TrailStates_Empty()
        {
            _trailStates.StateMachine.SendEvent(States.Empty);
        }

        public void TrailStates_ShowTrail()
        {
            _trailStates.StateMachine.SendEvent(States.ShowTrail);
        }

        #endregion State Machine calls

        #region States

        public static class States
        {
            /// <summary>
            /// Event names sent to the trail node's state machine.
            /// </summary>
            public const string Empty = "empty";
            public const string ShowTrail = "showTrail";
        }

        #endregion States

        /// <summary>
        /// trailStates is the only node, taken from the scene root. It is set before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _trailStates = _sceneObject.FindById<ControlNode>("trailStates");

            base.InitializeComponents();
        }
    }
}
