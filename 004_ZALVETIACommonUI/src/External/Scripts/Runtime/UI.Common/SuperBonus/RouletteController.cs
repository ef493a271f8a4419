/*
 * Drives a roulette animation of an outer wheel, an inner wheel and a ball. One ActionActivator,
 * ticked by the game's frame pulse, runs a shared MutableSequenceAction. Run starts idle spinning
 * and waits for LaunchBall, and the ball then slides onto its rotation track. Once Stop has
 * supplied the target sectors, Step2 to Step5 each append the next phase from the previous phase's
 * completion. The phases are: slowing on the rim, braking and reversing the ball, bobbing until
 * the ball reaches a window near the target outer sector, and an eased stop that lands both wheels
 * on their sector angles. Phase durations come from speeds in degrees per tick and the frame time
 * reported to Update.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public class RouletteController : IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RouletteController");

        /// <summary>
        /// Milliseconds for the ball's slide from its rest position to the rotation position; the
        /// wheel speed-up uses the same time.
        /// </summary>
        private const float BALL_LAUNCH_DURATION = 200;

        /// <summary>
        /// Speeds are degrees added to an angle on each tick; the inner wheel always gets the
        /// negated wheel speed so it turns against the outer one.
        /// </summary>
        private const float WHEEL_IDLE_SPEED = 2;
        private const float WHEEL_HIGH_SPEED = 4;
        private const float BALL_IDLE_SPEED = 6;
        private const float BALL_SLOW_DOWN_SPEED = 3;
        private const float BALL_SPEED_UP_SPEED = 2;
        private const float BALL_ON_RIM_SLOW_DOWN_ANGLE = -270;
        private const float BALL_ON_WHEEL_SLOW_DOWN_ANGLE = -30;
        private const float BALL_ON_WHEEL_SPEED_UP_ANGLE = 60;
        private const int MIN_BALL_BREAKING1_TURNOVER_COUNT = 1;
        private const float FINISH_ANGLE = 0;

        /// <summary>
        /// Milliseconds per tick assumed by GetDuration and CreateBallJumping until Update reports
        /// a real frame time.
        /// </summary>
        private const float DEFAULT_UPDATE_INRERVAL = 16.7f;

        private readonly ControlNode _ballAnimStates;
        private readonly Vector2D _ballOriginalPosition;
        private readonly Vector2D _ballRotationPosition;
        private readonly Roulette _roulette;

        private ActionActivator _activator;
        private MutableSequenceAction _sequence;
        private bool _playClicked = false;
        /// <summary>
        /// Null until the Stop result arrives; Step1's last wait and every later phase read it.
        /// </summary>
        private StopInfo _stopInfo = null;
        /// <summary>
        /// Completed by Stop. LaunchBall replaces it with a fresh source and awaits that one, so
        /// Stop must come after LaunchBall for its sectors to be seen.
        /// </summary>
        private TaskCompletionSource<StopInfo> _stopInfoTcs = new TaskCompletionSource<StopInfo>();
        public event Action BallStopped;

        private float _updateInterval = DEFAULT_UPDATE_INRERVAL;

        public RouletteController(ControlNode ballAnimStates, TransformModel bigCircle, TransformModel littleCircle, TransformModel bigShadow, TransformModel centerShadow, TransformModel centerWheel, TransformModel ball, ProgressBarNode soBall, Numeric ballProgress, Vector2D ballRotationPosition)
        {
            _ballAnimStates = ballAnimStates;
            _roulette = new Roulette(bigCircle, littleCircle, bigShadow, centerShadow, centerWheel, ball, soBall, ballProgress);
            _ballOriginalPosition = ball.Position;
            _ballRotationPosition = ballRotationPosition;

            // The activator ticks its action once per frame pulse, but nothing runs until Step1
            // assigns the sequence and starts it.
            _activator = new ActionActivator(_ballAnimStates.Game.FramePulse);
            _sequence = new MutableSequenceAction();
        }

        public void Run()
        {
            Step1();
        }

        public void LaunchBall()
        {
            WaitForStopInfo();
            _ballAnimStates.PostStateMachineEvent("ball_go");
            // This flag releases Step1's first wait, so the launch phase begins on the next tick.
            _playClicked = true;
        }

        public void Stop(int outerSectorId, int innerSectorId)
        {
            // Sectors are 30 degrees wide and counted back from 360: sector 3 gives (360 - 90) %
            // 360 = 270, and sector 0 gives 360 % 360 = 0. A second Stop before the next
            // LaunchBall or Reinit throws, because SetResult fails on an already completed source.
            _stopInfoTcs.SetResult(new StopInfo
            {
                OuterSectorId = outerSectorId,
                InnerSectorId = innerSectorId,
                OuterFinishAngle = (360f - outerSectorId * 30f) % 360f,
                InnerFinishAngle = (360f - innerSectorId * 30f) % 360f
            });
        }

        public void Dispose()
        {
            // Stopping the activator ends all ticking, and clearing the event means no handler is
            // raised afterwards.
            _activator.Stop();
            BallStopped = null;
        }

        /// <summary>
        /// Call this every frame so that phases built later get durations matching real frame time;
        /// a null time keeps the last interval. Phases already built keep their durations.
        /// </summary>
        public void Update(GameTime time)
        {
            if (time != null)
            {
                _updateInterval = (float)time.ElapsedTime.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Stores the result whenever Stop completes the current source; no caller awaits this
        /// method itself.
        /// </summary>
        private async void WaitForStopInfo()
        {
            _stopInfo = await GetStopInfo();
        }

        private Task<StopInfo> GetStopInfo()
        {
            _stopInfoTcs = new TaskCompletionSource<StopInfo>();
            return _stopInfoTcs.Task;
        }

        /// <summary>
        /// One tick of free spinning: each angle advances by its current speed.
        /// </summary>
        private void IdleRotation()
        {
            _roulette.OuterAngle += _roulette.OuterSpeed;
            _roulette.InnerAngle += _roulette.InnerSpeed;
            _roulette.BallAngle += _roulette.BallSpeed;
        }

        private void IdleWheelRotation()
        {
            _roulette.OuterAngle += _roulette.OuterSpeed;
            _roulette.InnerAngle += _roulette.InnerSpeed;
        }

        /// <summary>
        /// Over BALL_LAUNCH_DURATION the ball slides linearly to the rotation position while the
        /// wheel speed ramps from 2 to 4 degrees per tick. When the slide is done, the ball turns
        /// at -6 per tick, against the outer wheel.
        /// </summary>
        private AbstractIntervalAction CreateLaunchBall()
        {
            var ballAction = new InterpolateIntervalAction<Vector2D>()
                .WithParameters(BALL_LAUNCH_DURATION, _ballOriginalPosition, _ballRotationPosition, Vector2D.LinearInterpolation)
                .WithTimeFunction(Linear.LinearOnUnitInterval);
            ballAction.ValueChange += (p) => _roulette.BallPosition = p;
            ballAction.Done += () => _roulette.BallSpeed = -BALL_IDLE_SPEED;
            var wheelAction = new InterpolateIntervalAction<float>()
                .WithParameters(BALL_LAUNCH_DURATION, WHEEL_IDLE_SPEED, WHEEL_HIGH_SPEED, MathHelper.LinearInterpolation)
                .WithTimeFunction(Linear.LinearOnUnitInterval);
            // The wheels rotate with the previous tick's speed before the new speed is stored.
            wheelAction.ValueChange += (v) =>
            {
                IdleWheelRotation();
                _roulette.OuterSpeed = v;
                _roulette.InnerSpeed = -v;
            };
            return new ParallelInterval(wheelAction, ballAction);
        }

        /// <summary>
        /// Makes the ball bob by ping-ponging BallProgress between 0.8 and 1 until finishCondition
        /// holds, then parks it at 0.9.
        /// </summary>
        private ConditionalFuncAction CreateBallJumping(Func<bool> finishCondition)
        {
            var jumpHeight = 0.1f;
            var jumpCount = 40f;
            // At 16.7 ms, 1000 / 16.7 / 40 ≈ 1.5, so step ≈ -0.067 and each tick changes
            // BallProgress by 0.1 * step ≈ -0.0067. From 0.9 it reaches 0.8 in about 15 ticks. The
            // step is fixed when the action is created.
            var step = -jumpHeight / (1000 / _updateInterval / jumpCount);

            return CreateConditionalAction(() =>
            {
                _roulette.BallProgress += jumpHeight * step;
                if (_roulette.BallProgress >= 1 || _roulette.BallProgress <= 0.8f)
                {
                    // Flipping the sign at either bound turns the motion around; the value can
                    // pass a bound by up to one tick's change.
                    step *= -1;
                }
            }, finishCondition, () =>
            {
                _roulette.BallProgress = 0.9f;
            });
        }

        /// <summary>
        /// Queues the first three phases and starts the activator, so Run is called once per
        /// Reinit.
        /// </summary>
        private void Step1()
        {
            _roulette.OuterSpeed = WHEEL_IDLE_SPEED;
            _roulette.InnerSpeed = -WHEEL_IDLE_SPEED;
            var waitAction = CreateConditionalAction(IdleRotation, () => _playClicked);
            _sequence.AddAction(waitAction);

            var ballLaunchAction = CreateLaunchBall();
            _sequence.AddAction(ballLaunchAction);

            // The idle wheel speed of 2 serves as the angle tolerance, so the rim slow-down only
            // starts with the ball near angle 0.
            var waitFinishAction = CreateConditionalAction(IdleRotation, () =>
                _stopInfo != null && Math.Abs(_roulette.BallAngle) < WHEEL_IDLE_SPEED,
                Step2);
            _sequence.AddAction(waitFinishAction);

            _activator.Action = _sequence;
            _activator.Start();
        }

        /// <summary>
        /// Runs inside the finishing tick of Step1's last wait and appends its phase to the running
        /// sequence.
        /// </summary>
        private void Step2()
        {
            Log.Debug($"Ball slow down on rim. {_roulette}");
            // The ball travels 630 degrees backwards, one and three quarter turns, from its
            // current angle while easing to -3 per tick.
            var distance = -(360 + 270) - _roulette.BallAngle;
            // For example, from angle 0 at -6 per tick: GetDuration(-630, -6, -3) = 2 * -630 / (-9
            // / 16.7) ≈ 2338 ms, about 140 ticks.
            var duration = GetDuration(distance, _roulette.BallSpeed, -BALL_SLOW_DOWN_SPEED);
            Log.Debug($"Ball slow down on rim. SpeedFrom = {_roulette.BallSpeed:F1}, SpeedTo = {-BALL_SLOW_DOWN_SPEED:F1}, Distance = {distance:F1}, Duration = {duration:F1}");
            var slowDownAction = new InterpolateIntervalAction<float>()
                .WithParameters(duration, _roulette.BallSpeed, -BALL_SLOW_DOWN_SPEED, MathHelper.LinearInterpolation)
                .WithTimeFunction(Linear.LinearOnUnitInterval);
            slowDownAction.ValueChange += (v) =>
            {
                _roulette.BallSpeed = v;
                _roulette.BallAngle += v;
            };
            // The timed action keeps both wheels spinning at their current speeds for exactly the
            // ball's slow-down time.
            var slowDownTogetherWithWheel = new ParallelInterval(slowDownAction, CreateTimedAction(IdleWheelRotation, duration));
            slowDownTogetherWithWheel.Done += Step3;

            _sequence.AddAction(slowDownTogetherWithWheel);
        }

        private void Step3()
        {
            Log.Debug($"Deceleration. {_roulette}");
            // Braking covers -30 degrees going from -3 to 0: 2 * -30 / (-3 / 16.7) ≈ 334 ms. The
            // forward speed-up then covers 60 degrees going from 0 to 2: 2 * 60 / (2 / 16.7) ≈
            // 1002 ms.
            var breaking1Duration = GetDuration(BALL_ON_WHEEL_SLOW_DOWN_ANGLE, -BALL_SLOW_DOWN_SPEED, 0);
            var breaking1Action = new InterpolateIntervalAction<float>()
                .WithParameters(breaking1Duration, 1, 0, MathHelper.LinearInterpolation)
                .WithTimeFunction(Linear.LinearOnUnitInterval);
            // +100%, 0, -3
            // + 50%, 0, -1.5
            // +  0%, 0,  0
            breaking1Action.ValueChange += (v) =>
            {
                _roulette.BallAngle += _roulette.BallSpeed;
                _roulette.BallSpeed = -BALL_SLOW_DOWN_SPEED * v;
                // BallProgress rises from 0 to 0.45 while braking; breaking2 then lifts it to 0.9,
                // the value CreateBallJumping parks at.
                _roulette.BallProgress = (1f - v) * 0.45f;
            };

            var breaking2Duration = GetDuration(BALL_ON_WHEEL_SPEED_UP_ANGLE, 0, BALL_SPEED_UP_SPEED);
            var breaking2Action = new InterpolateIntervalAction<float>()
                .WithParameters(breaking2Duration, 0, 1, MathHelper.LinearInterpolation)
                .WithTimeFunction(Linear.LinearOnUnitInterval);
            // +  0%, 0, +0
            // + 50%, 0, +1
            // +100%, 0, +2
            breaking2Action.Beginning += () =>
            {
                // Adds a full turn as the ball reverses, which leaves the direction it points in
                // unchanged.
                _roulette.BallAngle += 360;
            };
            breaking2Action.ValueChange += (v) =>
            {
                _roulette.BallAngle += _roulette.BallSpeed;
                _roulette.BallSpeed = BALL_SPEED_UP_SPEED * v;
                _roulette.BallProgress = (v + 1f) * 0.45f;
            };

            var breaking12Action = new SequenceInterval(breaking1Action, breaking2Action);
            var breakingDuration = breaking1Duration + breaking2Duration;
            var breakingTogetherWithIdleWheelRotationAction = new ParallelInterval(breaking12Action, CreateTimedAction(IdleWheelRotation, breakingDuration));
            breakingTogetherWithIdleWheelRotationAction.Done += Step4;
            // Signals the animation state machine that the ball is stopping as the braking phase
            // is queued.
            _ballAnimStates.PostStateMachineEvent("ball_stopping");
            _sequence.AddAction(breakingTogetherWithIdleWheelRotationAction);
        }

        private void Step4()
        {
            // The ball must sit 5 to 10 degrees below the outer wheel angle minus the target
            // sector angle, wrapped by % 360. For example, OuterAngle 100 and OuterFinishAngle 270
            // give a window from 180 to 185.
            Func<bool> finisnCondition = () =>
                (360 + (_roulette.OuterAngle - _stopInfo.OuterFinishAngle + FINISH_ANGLE - 10)) % 360
                    <= _roulette.BallAngle
                    && _roulette.BallAngle
                    <= (360 + (_roulette.OuterAngle - _stopInfo.OuterFinishAngle + FINISH_ANGLE - 5)) % 360;

            var waitFinishAction = CreateConditionalAction(IdleRotation, finisnCondition, Step5);
            var ballJumping = CreateBallJumping(finisnCondition);
            // Both halves test the same condition, so the ball keeps turning at +2 per tick and
            // bobbing until it enters the window. Step5 is started from the waiting half.
            _sequence.AddAction(new ParallelInterval(waitFinishAction, ballJumping));
        }

        private void Step5()
        {
            Log.Debug($"Stop wheel and ball. {_roulette}");
            // Targets: the outer wheel ends on OuterFinishAngle, the inner wheel ends on the
            // negated InnerFinishAngle while turning backwards, and the ball ends on 360.
            var outerFinishAngle = 0 + _stopInfo.OuterFinishAngle;
            var innerFinishAngle = 0 - _stopInfo.InnerFinishAngle;
            var outerDistance = 360 + outerFinishAngle - _roulette.OuterAngle;
            // A distance under half a turn gets an extra turn, so each part moves visibly before
            // stopping. For example, OuterAngle 100 with target 270 gives 360 + 270 - 100 = 530,
            // which is kept as is.
            if (outerDistance < 180)
            {
                outerDistance += 360;
            }
            var innerDistance = -360 - innerFinishAngle - _roulette.InnerAngle;
            if (innerDistance > -180)
            {
                innerDistance -= 360;
            }
            var distance = 360 - _roulette.BallAngle;
            if (distance < 180)
            {
                distance += 360;
            }
            // The outer wheel decelerating to 0 sets the duration, e.g. GetDuration(530, 4, 0) = 2
            // * 530 / (4 / 16.7) ≈ 4426 ms. All three parts share it with quad ease-out, so they
            // come to rest together.
            var duration = GetDuration(outerDistance, _roulette.OuterSpeed, 0);
            var wheelStopAction1 = new InterpolateIntervalAction<float>()
                .WithParameters(duration, _roulette.OuterAngle, _roulette.OuterAngle + outerDistance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Quad.EaseOutOnUnitInterval);
            wheelStopAction1.ValueChange += (a) => _roulette.OuterAngle = a;

            var wheelStopAction2 = new InterpolateIntervalAction<float>()
                .WithParameters(duration, _roulette.InnerAngle, _roulette.InnerAngle + innerDistance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Quad.EaseOutOnUnitInterval);
            wheelStopAction2.ValueChange += (a) => _roulette.InnerAngle = a;

            var ballStopAction = new InterpolateIntervalAction<float>()
                .WithParameters(duration, _roulette.BallAngle, _roulette.BallAngle + distance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Quad.EaseOutOnUnitInterval);
            ballStopAction.ValueChange += (a) => _roulette.BallAngle = a;

            var stopAction = new ParallelInterval(wheelStopAction1, wheelStopAction2, ballStopAction);
            // Attaches only the handlers subscribed at this moment; later subscribers are not
            // called for this run.
            stopAction.Done += BallStopped;
            _ballAnimStates.PostStateMachineEvent("ball_SoundOff");
            _sequence.AddAction(stopAction);
        }

        /// <summary>
        /// Treats speeds as degrees per tick under constant acceleration, so distance equals the
        /// mean speed times the tick count, and ticks are converted to milliseconds with
        /// _updateInterval. Distance and speeds need the same sign for a positive result, and a
        /// zero speed sum gives an infinite or NaN duration.
        /// </summary>
        private float GetDuration(float distance, float speedFrom, float speedTo)
        {
            var turnCountPerMillisecond = 1 / _updateInterval;
            return 2 * distance / ((speedFrom + speedTo) * turnCountPerMillisecond);
        }

        private float GetDistance(float duration, float speedFrom, float speedTo)
        {
            var turnCountPerMillisecond = 1 / _updateInterval;
            return 0.5f * duration * ((speedFrom + speedTo) * turnCountPerMillisecond);
        }

        /// <summary>
        /// Repeats callback on every tick for the given milliseconds.
        /// </summary>
        private TimedIntervalAction CreateTimedAction(Action callback, float duration)
        {
            return new TimedIntervalAction(new FuncIntervalAction(callback, false), duration);
        }

        /// <summary>
        /// Each tick runs callback and then checks finishCondition. On the first true, it runs
        /// finishCallback once and reports completion, which ends the action.
        /// </summary>
        private ConditionalFuncAction CreateConditionalAction(Action callback, Func<bool> finishCondition, Action finishCallback = null)
        {
            return new ConditionalFuncAction((e, l) =>
            {
                callback();
                var isFinished = finishCondition();
                if (isFinished && finishCallback != null)
                {
                    finishCallback();
                }
                return isFinished;
            });
        }

        /// <summary>
        /// Returns to the pre-Run state with a fresh activator and sequence, after which Run must
        /// be called again. Only speeds are zeroed, so the wheel angles are kept, and BallStopped
        /// subscribers stay attached.
        /// </summary>
        public void Reinit()
        {
            _playClicked = false;
            _stopInfo = null;
            _stopInfoTcs = new TaskCompletionSource<StopInfo>();

            _updateInterval = DEFAULT_UPDATE_INRERVAL;

            _roulette.BallAngle = 0;
            _roulette.BallPosition = _ballOriginalPosition;
            _roulette.ResetParticles();
            _roulette.BallProgress = 0;
            _roulette.BallSpeed = 0;
            _roulette.InnerSpeed = 0;
            _roulette.OuterSpeed = 0;

            _activator = new ActionActivator(_ballAnimStates.Game.FramePulse);
            _sequence = new MutableSequenceAction();
        }
    }

    /// <summary>
    /// Target sectors passed to Stop, with the finish angles in degrees derived from them.
    /// </summary>
    public class StopInfo
    {
        public int OuterSectorId { get; set; }
        public int InnerSectorId { get; set; }
        public float OuterFinishAngle { get; set; }
        public float InnerFinishAngle { get; set; }
    }
}
