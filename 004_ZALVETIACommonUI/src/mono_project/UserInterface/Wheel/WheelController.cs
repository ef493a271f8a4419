/*
 * Turns a wheel frame by frame and eases it onto a target angle once stop info arrives. Run puts
 * an optional eased speed-up and then a per-frame rotation step into one sequence, driven by the
 * game's frame pulse. StartRotationWheel arms a fresh completion source that the public Stop
 * fills. When the rotation step sees that info and a small enough angle, it appends the eased
 * stop, whose end raises WheelStopped. Every angle change goes through the segment check that
 * raises NewSegment, and Reinitialize supplies a new activator, sequence and stop state for the
 * next spin.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.SuperBonus;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Models;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using MathHelper = Monosyne.Utils.MathHelper;

namespace ZALVETIA.Common.UI.UserInterface.Wheel
{
    public class WheelController : IDisposable
    {   
        private const float DefaultUpdateInterval = 16.7f;
        private static readonly float StartDuration = 4000;

        public event Action WheelStopped;
        public event Action<float> NewSegment;

        private readonly Game _game;

        private readonly Wheel _roulette;
        private readonly float _segmentAngle;
        private readonly float _halfSegmentAngle;
        private ActionActivator _activator;
        private MutableSequenceAction _sequence;
        private WheelStopInfo _stopInfo;

        private int _lastSegment;

        private WheelDirection _wheelDirection;
        /// <summary>
        /// Degrees per second: at 336, a 16.7 ms frame turns the wheel about 5.6 degrees.
        /// </summary>
        public float WheelSpeed { get; set; } = 336;
        /// <summary>
        /// When nonzero, replaces the computed stop duration, in milliseconds.
        /// </summary>
        public int TimeToStopMs { get; set; }
        /// <summary>
        /// Each unit adds one full turn to the stop animation in either direction; the final angle
        /// is unchanged.
        /// </summary>
        public int AdditionalTurnoverCount { get; set; }
        public bool SlowStart { get; set; }
        public bool NormalizedSectorCalculation { get; set; }

        /// <summary>
        /// Only the instances made by StartRotationWheel are awaited, so Stop must follow
        /// StartRotationWheel or its info never reaches _stopInfo.
        /// </summary>
        private TaskCompletionSource<WheelStopInfo> _stopInfoTcs = new TaskCompletionSource<WheelStopInfo>();

        /// <summary>
        /// % keeps the sign, hence the added 360: -30 gives 330 and 725 gives 5.
        /// </summary>
        public static float NormalizeAngle(float angle)
        {
            return (360 + angle % 360) % 360;
        }

        public WheelController(Game game, TransformModel wheel, int segmentCount, WheelDirection wheelDirection = WheelDirection.Left)
        {
            _game = game;
            _roulette = new Wheel(wheel);
            _activator = new ActionActivator(_game.FramePulse);
            _sequence = new MutableSequenceAction();
            _segmentAngle = 360f / segmentCount;
            _halfSegmentAngle = _segmentAngle * 0.5f;
            _wheelDirection = wheelDirection;
        }

        public void Run()
        {
            StartRotate();
        }

        public void StartRotationWheel()
        {
            WaitForStopInfo();
        }

        public void Stop(int outerSectorId, float angle, bool isStoppedByButton)
        {
            // Repeat calls on a completed source are ignored. The normalized target mirrors the
            // angle: 90 gives 270, the value SetAngle(90) writes.
            _stopInfoTcs.TrySetResult(new WheelStopInfo{SectorId = outerSectorId, NormalizeFinishAngle = NormalizeAngle(360 - angle), FinishAngle = angle, StopByButton = isStoppedByButton});
        }

        public void SetAngle(float angle)
        {
            _roulette.Angle = NormalizeAngle(360 - angle);
        }

        public void Dispose()
        {
            _activator.Stop();
            WheelStopped = null;
        }
        
        private async void WaitForStopInfo()
        {
            _stopInfo = await GetStopInfoAsync();
        }

        private Task<WheelStopInfo> GetStopInfoAsync()
        {
            _stopInfoTcs = new TaskCompletionSource<WheelStopInfo>();
            return _stopInfoTcs.Task;
        }

        private void Rotation(float lastUpdateTime)
        {
            // Elapsed milliseconds become seconds; the Wheel setter keeps the result within ±360.
            _roulette.Angle -= _roulette.Speed * (lastUpdateTime / 1000);
            CheckIfSegmentHasChanged();
        }

        private void StartRotate()
        {
            _roulette.Speed = WheelSpeed * (int)_wheelDirection;

            if (SlowStart)
            {
                // Shifts the angle by WheelSpeed × direction × 2 s. At 336 with a unit direction
                // that is 672 degrees, and a quadratic ease-in over 4 s ends at 2·672/4 = 336
                // degrees per second, the rotation speed that follows.
                var speedUp = new InterpolateIntervalAction<float>()
                    .WithParameters(StartDuration,
                        _roulette.Angle,
                        _roulette.Angle - WheelSpeed * (int) _wheelDirection *((StartDuration / 1000) / 2),
                        MathHelper.LinearInterpolation)
                    .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate);
                speedUp.ValueChange += angle =>
                {
                    _roulette.Angle = angle;
                    CheckIfSegmentHasChanged();
                };
                _sequence.AddAction(speedUp);
            }

            // Rotates every frame until stop info exists and |Angle| < WheelSpeed; Stop runs
            // inside that last step and appends the easing interval to the same sequence.
            var slowDown = CreateConditionalAction(Rotation,
                () => _stopInfo != null && Math.Abs(_roulette.Angle) < WheelSpeed, Stop);
            _sequence.AddAction(slowDown);
             
            _activator.Action = _sequence;
            _activator.Start();
        }

        private void CheckIfSegmentHasChanged()
        {
            // With 12 segments and Angle -100, the normalized form gives NormalizeAngle(-115) =
            // 245, which is segment 8; the other form gives (100 - 15) / 30, which is segment 2.
            int segment = NormalizedSectorCalculation ? 
                (int) (NormalizeAngle(_roulette.Angle - _halfSegmentAngle) / _segmentAngle) : 
                (int) ((Math.Abs(_roulette.Angle) - _halfSegmentAngle) / _segmentAngle);
            
            if (_lastSegment != segment)
            {
                _lastSegment = segment;
                // _lastSegment starts at 0, so a first reading of segment 0 raises nothing.
                NewSegment?.Invoke(_roulette.Angle + _halfSegmentAngle);
            }
        }

        private void Stop()
        {
            float distance;
            float normalDistance;
            float turnoverInDegree;
            
            if (_wheelDirection == WheelDirection.Left)
            {
                // Example: finish 90 gives target 270. At Angle -100, diff is 370, distance 730
                // and turnover 1080, so the interpolation runs from 980 down to 630, a 350° turn
                // ending at 270.
                float diff = _stopInfo.NormalizeFinishAngle - _roulette.Angle;
                distance = 360 + (diff < 180 ? diff + 360 : diff);
                turnoverInDegree = 360 * ((Convert.ToInt32(distance) / 360)+ 1);
                if (Math.Abs(distance) < 360)
                {
                    distance += 360;
                }
            
                normalDistance = AdditionalTurnoverCount != 0 ? 
                    distance - 360 * AdditionalTurnoverCount : 
                    distance;
            }
            else
            {
                // Example: FinishAngle 90 and Angle 100 give diff 190, distance -550 and turnover
                // -720, so it runs from -620 up to -450, a 170° turn ending at -90, the same
                // orientation as 270.
                float diff = _stopInfo.FinishAngle + _roulette.Angle;
                distance = -360 - (diff < 180 ? diff + 360 : diff);
                turnoverInDegree = 360 * ((Convert.ToInt32(distance) / 360) - 1);
                if (Math.Abs(distance) < 360)
                {
                    distance -= 360;
                }
                normalDistance = AdditionalTurnoverCount != 0 ?
                    distance + 360 * AdditionalTurnoverCount : 
                    distance;
            }

            // The duration is based on distance, not on the extra-turn travel.
            float duration = TimeToStopMs == 0 ? Math.Abs(GetBreakingDuration(distance, _roulette.Speed)) : TimeToStopMs;
            InterpolateIntervalAction<float> slowDown;
            // Button stops end with an elastic overshoot; other stops decelerate with a quadratic
            // ease-out.
            if (_stopInfo.StopByButton)
            {
                slowDown = new InterpolateIntervalAction<float>()
                    .WithParameters(duration,
                        _roulette.Angle + turnoverInDegree,
                        _roulette.Angle + normalDistance,
                        MathHelper.LinearInterpolation)
                    .WithTimeFunction(x => Elastic.EaseOutOnUnitInterval(x, 0.3f));
            }
            else
            {
                slowDown = new InterpolateIntervalAction<float>()
                    .WithParameters(duration,
                        _roulette.Angle + turnoverInDegree,
                        _roulette.Angle + normalDistance,
                        MathHelper.LinearInterpolation)
                    .WithTimeFunction(Quad.EaseOutOnUnitInterval);
            }

            slowDown.ValueChange += angle =>
            {
                _roulette.Angle = angle;
                CheckIfSegmentHasChanged();
            };
             
            var parallel = new ParallelInterval(slowDown);
            // += copies WheelStopped's current handlers, so handlers added after Stop runs are not
            // called; a null event adds nothing.
            parallel.Done += WheelStopped;
            _sequence.AddAction(parallel);
        }

        /// <summary>
        /// Reduces to distance × 1000 / speed ms, since DefaultUpdateInterval cancels out. Example:
        /// distance 730 with no button is doubled to 1460, and at speed 336 that gives about 4345
        /// ms.
        /// </summary>
        private float GetBreakingDuration(float distance, float speed)
        {
            // Short distances get a full turn added; button stops double only under 360°, while
            // other stops always double.
            if (Math.Abs(distance) < 180)
            {
                distance += 360;
            }

            float duration = 1 / DefaultUpdateInterval;
            if (_stopInfo.StopByButton)
            {
                if (Math.Abs(distance) < 360)
                {
                    distance = distance * 2;
                }
            }
            else
            {
                distance = distance * 2;
            }
            return distance / (speed / (1000 / DefaultUpdateInterval) * duration);
        }

        private ConditionalFuncAction CreateConditionalAction(Action<float> callback, Func<bool> finishCondition, Action finishCallback = null)
        {
            return new ConditionalFuncAction((e, value) =>
            {
                callback(value);
                bool finish = finishCondition();
                if (finish)
                {
                    finishCallback?.Invoke();
                }
                return finish;
            });
        }

        public void Reinitialize()
        {
            // Clears stop info and swaps in a fresh source, activator and sequence; _lastSegment,
            // speed settings and event handlers are kept.
            _stopInfo = null;
            _stopInfoTcs = new TaskCompletionSource<WheelStopInfo>();
            _activator.Stop();
            _activator = new ActionActivator(_game.FramePulse);
            _sequence = new MutableSequenceAction();    
        }
    }
}
