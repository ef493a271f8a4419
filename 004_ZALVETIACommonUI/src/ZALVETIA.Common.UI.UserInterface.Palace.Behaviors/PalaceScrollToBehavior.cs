/*
 * Animates a programmatic scroll from a start point to a target point and reports each
 * intermediate point through OnChangePosition. Begin restarts one shared interpolation action and
 * attaches OnUpdate to the frame pulse. That action uses a quadratic ease-out over 500 ms unless
 * ScrollToDuration changes it. OnUpdate steps the action each frame until it is done, then calls
 * Cancel to detach and report the finish.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene;
using Monosyne.Utils.Tweeners;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Behaviors
{
    public class PalaceScrollToBehavior : ScrollToBehavior, IDisposable
    {
        private const int DefaultScrollDuration = 500;

        private readonly IFramePulse _framePulse;
        private readonly InterpolateIntervalAction<Vector2D> _action;

        public PalaceScrollToBehavior(IFramePulse framePulse)
        {
            _framePulse = framePulse;

            _action = new InterpolateIntervalAction<Vector2D>
            {
                InterpolateFunction = Vector2D.LinearInterpolationDelegate,
                TimeFunction = Quad.EaseOutOnUnitIntervalDelegate,
                DurationInMilliseconds = DefaultScrollDuration
            };
            _action.ValueChange += OnChangePosition;
        }

        public int ScrollToDuration
        {
            set => _action.DurationInMilliseconds = value;
        }

        public override void Begin(Vector2D position, Vector2D offset)
        {
            // Detaching first keeps a restart from subscribing OnUpdate twice, which would step
            // the animation twice per frame.
            _framePulse.FramePulsate -= OnUpdate;

            _action.StartValue = position;
            _action.EndValue = offset;
            _action.Begin();

            _framePulse.FramePulsate += OnUpdate;
        }

        public override void Cancel()
        {
            _framePulse.FramePulsate -= OnUpdate;
            base.OnScrollFinished();
        }

        public void Dispose()
        {
            _action.ValueChange -= OnChangePosition;
            Cancel();
        }

        private void OnUpdate(float time)
        {
            _action.Step(time);
            if (_action.IsDone)
                Cancel();
        }
    }
}
