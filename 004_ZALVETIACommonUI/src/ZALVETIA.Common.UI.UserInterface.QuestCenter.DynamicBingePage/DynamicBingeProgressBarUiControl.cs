/*
 * Holds two pieces of the dynamic binge page: a progress line whose bar and fill widths are set
 * directly and whose fill can be animated, and a scroll behavior that moves content with drag
 * resistance, momentum and a spring back to its bounds. The progress line subtracts a fixed offset
 * from every width and keeps a head effect on the end of the fill. The scroll behavior moves
 * through Idle, Moved and Scrolled. Down attaches OnUpdate to the frame pulse, Move and Up build
 * up a velocity, and OnUpdate decelerates it each frame until Decelerate reports rest, then
 * detaches and calls OnScrollFinished. Positions go out negated through OnChangePosition.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DynamicBingePage
{
    [SceneResource("QuestCenter/DynamicBingePage/progressLine.object", AsyncStates.Async)]
    public class DynamicBingeProgressBarUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        /// <summary>
        /// Duration handed to the Animator by FillProgressBarAnimatedAsync.
        /// </summary>
        private const int AnimationDuration = 1000;
        /// <summary>
        /// Subtracted from the bar width, the fill width and the head effect position.
        /// </summary>
        private const int Offset = 15;
        /// <summary>
        /// Extra distance the head effect sits behind the fill end: a fill of 400 gives a fill
        /// width of 385 and a headFx X of 261.
        /// </summary>
        private const int OffsetBubbles = 124;
        protected NinePatchNode _bar;
        protected NinePatchNode _fill;
        protected ControlNode _fxStates;
        protected ControlNode _zeroPointStates;
        protected ContainerNode _headFx;

        public DynamicBingeProgressBarUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        { }

        /// <summary>
        /// Sends Show only while the checkpoint is in Hide, so repeated calls don't restart its
        /// animation.
        /// </summary>
        public void ShowZeroCheckpoint()
        {
            if (_zeroPointStates.IsInState(States.Hide))
            {
                ZeroPointStates_Show();
            }
        }

        public void SetSize(int bar, int fill)
        {
            SetBarSize(bar);
            SetFillSize(fill);
        }

        public void SetBarSize(int bar)
        {
            _bar.SpriteRenderer.Size.Width = bar - Offset;
        }

        /// <summary>
        /// Moves the head effect with the fill, so it follows every width change, including each
        /// animation step.
        /// </summary>
        private void SetFillSize(int fill)
        {
            _fill.SpriteRenderer.Size.Width = fill - Offset;
            _headFx.TransformModel.PositionX = fill - Offset - OffsetBubbles;
        }

        public Task FillProgressBarAnimatedAsync(int from, int to, CancellationToken token)
        {
            return FillProgressBarAnimatedInternalAsync(from, to, AnimationDuration, token);
        }

        /// <summary>
        /// A token that is already cancelled returns before any interpolation starts; the Animator
        /// is disposed on every exit.
        /// </summary>
        private async Task FillProgressBarAnimatedInternalAsync(int from, int to, float duration, CancellationToken token)
        {
            using (var balanceAnimator = new Monosyne.Animator(this.FramePulse))
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Interpolates linearly from from to to; each value is truncated to int and passed
                // to SetFillSize, so the fill and head effect grow step by step while the bar
                // width stays as it is.
                await balanceAnimator.InterpolateAsync(duration, from, to, x => SetFillSize((int)x), MathHelper.LinearInterpolation, token: token);
            }
        }

        #region States

        public void FxStates_Show()
        {
            _fxStates.StateMachine.SendEvent(States.Show);
        }

        public void FxStates_Hide()
        {
            _fxStates.StateMachine.SendEvent(States.Hide);
        }

        public void ZeroPointStates_Hide()
        {
            _zeroPointStates.StateMachine.SendEvent(States.Hide);
        }

        public void ZeroPointStates_Show()
        {
            _zeroPointStates.StateMachine.SendEvent(States.Show);
        }

        #endregion

        protected override void InitializeComponents()
        {
            _bar = _sceneObject.FindById<NinePatchNode>("bar");
            _fill = _sceneObject.FindById<NinePatchNode>("fill");
            _fxStates = _sceneObject.FindById<ControlNode>("fxStates");
            _zeroPointStates = _sceneObject.FindById<ControlNode>("zeroPointStates");

            _headFx = _fxStates.FindById<ContainerNode>("headFx");

            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Its tuning fields are public and read on every step, so a change takes effect on the next
    /// move or frame.
    /// </summary>
    internal class ModifyContentOffsetScrollBehavior : ScrollBehavior
    {
        private enum State
        {
            Idle,
            Moved,
            Scrolled
        }

        private readonly IFramePulse _pulse;
        private readonly System.Action<float> _onUpdateDelegate;

        /// <summary>
        /// Lower scroll bound per axis, set by SetParams; the upper bound passed everywhere is 0.
        /// </summary>
        private Vector2D _delta;
        /// <summary>
        /// Current content offset; OnChangePosition receives its negation.
        /// </summary>
        private Vector2D _currPos;
        /// <summary>
        /// Velocity built up while dragging, halved each frame while held and decayed after
        /// release.
        /// </summary>
        private Vector2D _acceleration;
        private State _state;

        /// <summary>
        /// Set by SetParams; an axis whose content fits gets no drag movement and no fling
        /// velocity.
        /// </summary>
        private bool _hScrolled;
        private bool _vScrolled;

        public float Sensitivity;
        public float AccelEpsilon;
        public float SpringStiffness;
        public float Damping;
        public float Resistance;

        public ModifyContentOffsetScrollBehavior(IFramePulse pulse)
        {
            _pulse = pulse;
            _onUpdateDelegate = OnUpdate;
            // SpringStiffness pulls over-scroll back, Damping decays velocity, Resistance is the
            // over-scroll distance at which dragging stops, and AccelEpsilon is the threshold for
            // coming to rest.
            SpringStiffness = 6;
            Damping = 2;
            Resistance = 200;
            AccelEpsilon = 0.1f;
            Sensitivity = 1.0f;
            _state = State.Idle;
        }

        public Vector2D CurrentPosition
        {
            get { return _currPos; }
            set { _currPos = value; }
        }

        public bool ShouldContinueScrolling { get; set; }

        /// <summary>
        /// With ShouldContinueScrolling set, a cancelled gesture keeps its momentum by switching to
        /// Scrolled. Otherwise velocity is cleared and OnUpdate detached, without calling
        /// OnScrollFinished.
        /// </summary>
        public override void Cancel()
        {
            if (!ShouldContinueScrolling)
            {
                _acceleration = Vector2D.Zero;
                _state = State.Idle;
                _pulse.FramePulsate -= _onUpdateDelegate;
            }
            else
            {
                _state = State.Scrolled;
            }
        }

        public override void Down(Vector2D position)
        {
            // Detaching first keeps the handler from being attached twice when Down repeats
            // without a stop in between.
            _pulse.FramePulsate -= _onUpdateDelegate;

            _currPos = position;
            _acceleration = Vector2D.Zero;
            _state = State.Moved;
            _pulse.FramePulsate += _onUpdateDelegate;
        }

        public override void Move(Vector2D position, float dx, float dy, float dt)
        {
            if (_state == State.Moved)
            {
                var accel = Vector2D.Zero;

                if (_hScrolled)
                {
                    // Dragging past a bound is damped: the resistance factor shrinks dx more the
                    // farther past the bound the position is.
                    accel.X = CalculateResistance(position.X, dx, _delta.X, 0, Resistance) * dx;
                }

                if (_vScrolled)
                {
                    accel.Y = CalculateResistance(position.Y, dy, _delta.Y, 0, Resistance) * dy;
                }

                _currPos = position + accel;

                Vector2D.Multiply(ref accel, Sensitivity, out accel);

                // Turns a per-event delta into a rate: dt 16 gives a factor of 62.5, and Max keeps
                // dt 0 from dividing by zero.
                var dtf = 1000.0f / (float)System.Math.Max(dt, 1);
                _acceleration += accel * dtf;

                OnChangePosition(new Vector2D(-_currPos.X, -_currPos.Y));
            }
        }

        public override void Up(Vector2D position, float dx, float dy, float dt)
        {
            if (_state == State.Moved)
            {
                var dtf = 1000.0f / (float)System.Math.Max(dt, 1);
                var accel = Vector2D.Zero;

                if (_hScrolled)
                {
                    accel.X = CalculateResistance(position.X, dx, _delta.X, 0, Resistance) * dx * dtf;
                }

                if (_vScrolled)
                {
                    accel.Y = CalculateResistance(position.Y, dy, _delta.Y, 0, Resistance) * dy * dtf;
                }

                Vector2D.Multiply(ref accel, Sensitivity, out accel);

                _acceleration += accel;

                // Hands the combined velocity to OnUpdate, which starts decelerating it on the
                // next frame.
                _state = State.Scrolled;
            }
        }

        private void OnUpdate(float time)
        {
            if (_state == State.Moved)
            {
                // While the pointer is held, velocity halves each frame, so mostly the latest drag
                // movement carries into the fling.
                _acceleration *= 0.5f;
            }
            else if (_state == State.Scrolled)
            {
                // Decelerate returns true once both axes are at rest; then the handler is detached
                // and OnScrollFinished is raised once.
                if (Decelerate(time, _delta, _currPos, _acceleration, out _currPos, out _acceleration))
                {
                    _state = State.Idle;
                    _pulse.FramePulsate -= _onUpdateDelegate;
                    OnScrollFinished();
                }
            }
        }

        public override void SetParams(in Size scrollSize, in Size contentSize)
        {
            // Content larger than the view gives a negative lower bound: a view of 300 and content
            // of 800 give -500, so the valid range is -500 to 0. Content that fits gives 0.
            _delta.X = contentSize.Width <= scrollSize.Width ? 0 : scrollSize.Width - contentSize.Width;
            _delta.Y = contentSize.Height <= scrollSize.Height ? 0 : scrollSize.Height - contentSize.Height;

            _hScrolled = contentSize.Width > scrollSize.Width;
            _vScrolled = contentSize.Height > scrollSize.Height;
        }

        protected virtual bool Decelerate(float dt, in Vector2D delta, in Vector2D currPos, in Vector2D acceleration, out Vector2D newPos, out Vector2D newAccel)
        {
            // Clamped to 1–100 and divided by 1000, so one step is at most 0.1. With the default
            // Damping 2 and SpringStiffness 6, a step then keeps at least 0.8 of the velocity and
            // pulls back at most 60% of the over-scroll, so long frames cause no sign flips.
            dt = MathHelper.Clamp(dt, 1, 100);
            var hscrolled = Calculate(currPos.X, acceleration.X, delta.X, 0, dt / 1000, out newPos.X, out newAccel.X);
            var vscrolled = Calculate(currPos.Y, acceleration.Y, delta.Y, 0, dt / 1000, out newPos.Y, out newAccel.Y);

            OnChangePosition(currPos * -1);

            // True only when neither axis is still moving.
            return !(hscrolled || vscrolled);
        }

        /// <summary>
        /// Scales velocity by 1 - dt*Damping and by the resistance factor, moves the position by
        /// it, then pulls a position outside [min, max] back toward the crossed bound by
        /// dt*SpringStiffness of its overshoot. Returns false once the speed is below AccelEpsilon
        /// and the position snaps to 0 or min or has no spring offset left; otherwise returns true.
        /// </summary>
        protected bool Calculate(float pos, float accel, float min, float max, float dt, out float newPos, out float newAccel)
        {
            var resistance = CalculateResistance(pos, accel, min, max, Resistance);
            // With min and max both 0, CalculateSpring treats the velocity itself as the value and
            // pulls any non-zero speed toward 0.
            newAccel = CalculateSpring(accel, 0, 0, Damping, dt) * resistance;
            newPos = pos + newAccel * dt;

            // Zero inside the range; outside it is the pull back, e.g. newPos 50 with dt 0.016 and
            // stiffness 6 gives 4.8.
            var newOffset = newPos - CalculateSpring(newPos, min, max, SpringStiffness, dt);
            newPos -= newOffset;

            if (System.Math.Abs(newAccel) < AccelEpsilon)
            {
                if (System.Math.Abs(newPos) < AccelEpsilon)
                {
                    newPos = 0;
                    newAccel = 0;
                    return false;
                }

                if (System.Math.Abs(min - newPos) < AccelEpsilon)
                {
                    newPos = min;
                    newAccel = 0;
                    return false;
                }

                if (System.Math.Abs(newOffset) < AccelEpsilon)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns 1 inside [min, max] or when moving back toward it. Past a bound and moving
        /// outward, it falls linearly to 0 at the resistance distance: 50 past max with resistance
        /// 200 gives 0.75.
        /// </summary>
        protected static float CalculateResistance(float v, float direction, float min, float max, float resistance)
        {
            float distanceFromBorders;

            if (v > max && direction > 0)
            {
                distanceFromBorders = v - max;
            }
            else if (v < min && direction < 0)
            {
                distanceFromBorders = min - v;
            }
            else
            {
                return 1;
            }

            if (resistance <= distanceFromBorders)
            {
                return 0;
            }

            return (resistance - distanceFromBorders) / resistance;
        }

        /// <summary>
        /// Moves v toward t by the fraction dt*stiffness of the gap; a fraction above 1 would
        /// overshoot t.
        /// </summary>
        protected static float Spring(float v, float t, float stiffness, float dt)
        {
            var delta = t - v;
            return v + delta * dt * stiffness;
        }

        /// <summary>
        /// Leaves v unchanged inside [min, max]; otherwise springs it toward the bound it crossed.
        /// </summary>
        protected static float CalculateSpring(float v, float min, float max, float stiffness, float dt)
        {
            if (v > max)
            {
                return Spring(v, max, stiffness, dt);
            }

            if (v < min)
            {
                return Spring(v, min, stiffness, dt);
            }

            return v;
        }
    }
}
