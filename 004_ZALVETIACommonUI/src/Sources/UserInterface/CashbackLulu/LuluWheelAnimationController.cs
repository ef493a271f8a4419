/*
 * Animates a two-ring wheel one tick at a time from the root node's frame pulse, and lets two
 * async callers end a spin on chosen wedges. Each phase is a per-tick action added to a mutable
 * sequence. When a phase finishes, its callback appends the next phase: idle drift, then a speed
 * ramp, then fast spinning, then an eased stop. SpinForTheWin ends the idle phase, StopOnWedge
 * then supplies the target wedges, and the completed stop resolves both callers.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.SuperBonus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Tweeners = Monosyne.Utils.Tweeners;
using Slots.Common;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
	internal class LuluWheelAnimationController : IDisposable
	{
		#region LuluWheel
		/// <summary>
		/// Both setters reduce the angle with C#'s %, which keeps the sign, so stored angles stay
		/// strictly between -360 and 360; setting -370 stores -10.
		/// </summary>
		internal class LuluWheel
		{
			private readonly TransformModel _outerWheel;
			private readonly TransformModel _innerWheel;

			public LuluWheel(TransformModel outerWheel, TransformModel innerWheel)
			{
				_outerWheel = outerWheel;
				_innerWheel = innerWheel;
			}

			public float OuterWheelAngle
			{
				get => _outerWheel.Angle;
				set => _outerWheel.Angle = value % 360f;
			}

			public float InnerWheelAngle
			{
				get => _innerWheel.Angle;
				set => _innerWheel.Angle = value % 360f;
			}

			public override string ToString()
			{
				return $"Lulu's Wheel [{nameof(OuterWheelAngle)} = {OuterWheelAngle:F1}, {nameof(InnerWheelAngle)} = {InnerWheelAngle:F1}]";
			}
		}
		#endregion

		#region LuluWheelStopInfo
		internal class LuluWheelStopInfo
		{
			public float OuterWheelStopAngle { get; }
			public float InnerWheelStopAngle { get; }

			/// <summary>
			/// Turns wedge indices into ring angles. With 45-degree wedges, index 2 gives (360 -
			/// 90) % 360 = 270 and index 0 gives 0.
			/// </summary>
			public LuluWheelStopInfo(int coinWedgeIndex, int multiplierWedgeIndex, float wedgeAngle)
			{
				OuterWheelStopAngle = (360 - coinWedgeIndex       * wedgeAngle) % 360;
				InnerWheelStopAngle = (360 - multiplierWedgeIndex * wedgeAngle) % 360;
			}
		}
		#endregion

		private const float WheelIdleSpeedDegreesPerSecond = 0.3f;
		private const float WheelHighSpeedDegreesPerSecond = 4;
		private const float SpeedTransitionMillisecondsDuration = 200;
		private const float WedgeAngle = 45;
		private const float PortionSegmentAngle = 9;
		private const float DefaultUpdateInterval = 16.7f;
		private const float ExtraRotationsBeforeStop = 360f * 4;

		private readonly LuluWheel _wheel;
		private readonly ActionActivator _activator;
		private readonly MutableSequenceAction _sequence;
		
		private bool _startSpinningForTheWin;
		private int _lastSegment;

		private TaskCompletionSource _startSpinningForTheWinTcs;
		private TaskCompletionSource<LuluWheelStopInfo> _stopInfoTcs;
		private LuluWheelStopInfo _stopInfo;
		private TaskCompletionSource _wheelStoppedTcs;
		public event Action RotationSegmentChanged;
		
		/// <summary>
		/// Last frame time in milliseconds passed to Update. It is read only by GetDuration and
		/// stays 16.7 while Update receives null.
		/// </summary>
		private float _updateInterval = DefaultUpdateInterval;

		public LuluWheelAnimationController(ControlNode root, TransformModel outerWheel, TransformModel innerWheel)
		{
			_wheel = new LuluWheel(outerWheel, innerWheel);
			_activator = new ActionActivator(root.FramePulse);
			_sequence = new MutableSequenceAction();
		}

		public void Start()
		{
			// A repeated Start returns early, so the completion sources are not replaced while
			// callers are awaiting them.
			if (_activator.Started)
				return;
			
			_startSpinningForTheWinTcs = new TaskCompletionSource();
			_stopInfoTcs = new TaskCompletionSource<LuluWheelStopInfo>();
			_wheelStoppedTcs = new TaskCompletionSource();

			StartIdleRotation();
			_activator.Action = _sequence;
			_activator.Start();
		}

		public async Task SpinForTheWin()
		{
			if (!_activator.Started)
				return;

			_startSpinningForTheWin = true;
			_startSpinningForTheWinTcs.TrySetResult();

			// This is the only place _stopInfo is assigned. The high-speed phase polls it, so fast
			// spinning ends on the first tick after this line runs.
			_stopInfo = await _stopInfoTcs.Task;
			await _wheelStoppedTcs.Task;
			_startSpinningForTheWin = false;
		}

		public async Task StopOnWedge(int coinWedgeIndex, int multiplierWedgeIndex)
		{
			if (!_activator.Started)
				return;

			// Waits for SpinForTheWin to signal, so the targets cannot be set while the wheel is
			// still idling.
			await _startSpinningForTheWinTcs.Task;
			_stopInfoTcs.TrySetResult(new LuluWheelStopInfo(coinWedgeIndex, multiplierWedgeIndex, WedgeAngle));

			await _wheelStoppedTcs.Task;
		}

		public void Dispose()
		{
			_activator.Stop();

			// Cancels the pending tasks, so that callers awaiting them are released once the
			// animation has stopped.
			_startSpinningForTheWinTcs?.TrySetCanceled();
			_stopInfoTcs?.TrySetCanceled();
			_wheelStoppedTcs?.TrySetCanceled();
		}

		public void Update(Monosyne.GameTime time)
		{
			if (time != null)
				_updateInterval = (float)time.ElapsedTime.TotalMilliseconds;
		}

		private void StartIdleRotation()
		{
			var action = CreateConditionalAction(
				IdleRotation,
				() => _startSpinningForTheWin,
				StartSpinningForTheWin);

			_sequence.AddAction(action);
		}

		private void IdleRotation()
		{
			RotateWheelAtSpeed(WheelIdleSpeedDegreesPerSecond);
		}

		/// <summary>
		/// Adds the value once per call, that is once per tick, without scaling by elapsed time.
		/// The inner ring gets the negated value.
		/// </summary>
		private void RotateWheelAtSpeed(float speed)
		{
			_wheel.OuterWheelAngle += speed;
			_wheel.InnerWheelAngle += -speed;
		}

		private void StartSpinningForTheWin()
		{
			// Interpolates the per-tick step from 0.3 to 4 over 200 and applies each value, so the
			// rings speed up before the steady fast phase queued after it.
			var speedTransitionAction = new InterpolateIntervalAction<float>()
				.WithParameters(
					SpeedTransitionMillisecondsDuration, 
					WheelIdleSpeedDegreesPerSecond,
					WheelHighSpeedDegreesPerSecond,
					MathHelper.LinearInterpolation)
				.WithTimeFunction(Tweeners.Linear.LinearOnUnitInterval)
				.WithAction(RotateWheelAtSpeed);
			_sequence.AddAction(speedTransitionAction);

			var infiniteRotationAction = CreateConditionalAction(
				HighSpeedRotation,
				() => _stopInfo != null,
				StopOnWinningWedges);
			_sequence.AddAction(infiniteRotationAction);
		}

		private void HighSpeedRotation()
		{
			RotateWheelAtSpeed(WheelHighSpeedDegreesPerSecond);
		}

		private void StopOnWinningWedges()
		{
			// Example: a stop angle of 270 from a current angle of 100 gives 1440 + 270 - 100 =
			// 1610, and the setter wraps the end value 1710 to 270. For the inner ring, a stop
			// angle of 90 from -50 gives -1300, which wraps to -270, the same orientation as 90.
			var outerWheelDistanceToStop = ExtraRotationsBeforeStop + _stopInfo.OuterWheelStopAngle - _wheel.OuterWheelAngle;
			if (outerWheelDistanceToStop < 180f)
				outerWheelDistanceToStop += 360f;
			var innerWheelDistanceToStop = -ExtraRotationsBeforeStop + _stopInfo.InnerWheelStopAngle - _wheel.InnerWheelAngle;
			if (innerWheelDistanceToStop > -180f)
				innerWheelDistanceToStop -= 360f;
			// The outer ring's duration is used for both rings, so they settle together.
			var duration = GetDuration(outerWheelDistanceToStop, WheelHighSpeedDegreesPerSecond, 0);

			var outerWheelStopAction = new InterpolateIntervalAction<float>()
				.WithParameters(duration, _wheel.OuterWheelAngle, _wheel.OuterWheelAngle + outerWheelDistanceToStop, MathHelper.LinearInterpolation)
				.WithTimeFunction(EaseOut)
				.WithAction(angle =>
				{
					_wheel.OuterWheelAngle = angle;
					ComputeSegmentChange();
				});
			var innerWheelStopAction = new InterpolateIntervalAction<float>()
				.WithParameters(duration, _wheel.InnerWheelAngle, _wheel.InnerWheelAngle + innerWheelDistanceToStop, MathHelper.LinearInterpolation)
				.WithTimeFunction(EaseOut)
				.WithAction(angle =>
				{
					_wheel.InnerWheelAngle = angle;
				});
			
			var stopAction = new ParallelInterval(outerWheelStopAction, innerWheelStopAction);
			// Completing this source releases both SpinForTheWin and StopOnWedge.
			stopAction.Done += () => _wheelStoppedTcs.TrySetResult();

			_sequence.AddAction(stopAction);
		}

		private static float EaseOut(float x)
		{
			return Tweeners.Cubic.EaseOut(x, 0, 1);
		}

		/// <summary>
		/// Returns 1.5 * distance * interval / (speedFrom + speedTo). With 1610 degrees, speeds 4
		/// and 0 and the default 16.7, that is about 10083.
		/// </summary>
		private float GetDuration(float distance, float speedFrom, float speedTo)
		{
			float updatesPerMillisecond = 1f / _updateInterval;
			return 1.5f * distance / ((speedFrom + speedTo) * updatesPerMillisecond);
		}

		private void ComputeSegmentChange()
		{
			// The int cast truncates toward zero: 100 degrees gives (100 - 9) / 45 = 2.02, which
			// becomes 2, and 5 degrees gives -0.09, which becomes 0. The only caller is the outer
			// stop action, so the event fires only while the wheel is stopping.
			var segmentIndex = (int)((Math.Abs(_wheel.OuterWheelAngle) - PortionSegmentAngle) / WedgeAngle);
			if (_lastSegment != segmentIndex)
			{
				_lastSegment = segmentIndex;
				RotationSegmentChanged?.Invoke();
			}
		}

		/// <summary>
		/// Each tick runs callback and then checks finishCondition. When the condition holds,
		/// finishCallback runs before the action reports that it has finished, and this is how each
		/// phase appends the next one.
		/// </summary>
		private static ConditionalFuncAction CreateConditionalAction(Action callback, Func<bool> finishCondition, Action finishCallback = null)
		{
			return new ConditionalFuncAction((e, l) =>
			{
				callback();

				var isFinished = finishCondition();
				if (isFinished)
					finishCallback?.Invoke();

				return isFinished;
			});
		}
	}
}
