/*
 * Spins a wheel of 15 sectors. Start eases the per-step speed from 0 up to 6 degrees and then
 * keeps adding 6 each step until cancelled. StopAsync waits for the acceleration, cancels the spin
 * and eases out so the wheel lands on the chosen sector after three extra turns. Update must run
 * every frame. It records the frame time that StopAsync uses and flicks the lug whenever a sector
 * boundary passes, reading the shared _currentSpeed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Utils;
using Monosyne;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using Slots.Common.Exceptions;

namespace ZALVETIA.Common.UserInterface.DailyBonus
{
    public class RotationController
	{
		private const float MaxLugDeflection = 20f; // deg
		private const float LugResistence = 0.1f; // deg/ms
		private const int SectorsCount = 15;
		
		private const float MaxVelocity = 6f;
		private const float AccelerationDuration = 3000f; // ms
		private const float MinBreakingTurnoverCount = 3; // turns
		
		/// <summary>
		/// 360 / 15 = 24 degrees per sector. The half sector is 12 degrees.
		/// </summary>
		private const float SectorAngle = 360f / SectorsCount;
		private const float HalfSectorAngle = SectorAngle / 2;
		
		private readonly IRotateable _sectorsObject;
		private readonly IRotateable _lugObject;
		private readonly IRotateable _blinkingSectorObject;
		
		private readonly IFramePulse _framePulse;
		
		private float _currentSpeed;
		private GameTime _currentGameTime;
		
		private CancellationTokenSource _cancellationTokenSource;

		private Task _acceleratingTask;
		private Task _decelerationTask;

		public event Action CollidedWithLug = () => {}; 

		public RotationController(IRotateable sectorsObject, IRotateable lugObject, IRotateable blinkingSectorObject, IFramePulse framePulse)
		{
			_sectorsObject = sectorsObject;
			_lugObject = lugObject;
			_blinkingSectorObject = blinkingSectorObject;

			_framePulse = framePulse;
		}

		public async void Start()
		{
			_cancellationTokenSource = new CancellationTokenSource();
			
            using (var animator = new Animator(_framePulse))
            {
            	_acceleratingTask = animator.CustomInterpolationAsync(
					AccelerationDuration,
					0,
					MaxVelocity,
					angle =>
					{
						// The interpolated value is a per-callback step, not an absolute angle. It
						// is added to the wheel's angle and also stored as the speed that Update
						// reads.
						_sectorsObject.Angle += _currentSpeed = angle;
					},
					MathHelper.LinearInterpolation,
					Quad.EaseInOnUnitInterval
				);

				await _acceleratingTask;
            }


            using (var animator = new Animator(_framePulse))
            {
            	_currentSpeed = MaxVelocity;
            	// Runs until StopAsync cancels this token.
            	await animator.InfiniteDiscreteAnimation(
            		(float) MaxVelocity,
    	        	v => { _sectorsObject.Angle += v; },
    	        	_cancellationTokenSource.Token
		        );
            }
		}

		public async Task StopAsync(int sectorToStop)
		{
			try
			{
				// The stop waits for acceleration to finish. If Start never ran, this task is
				// null, and awaiting it throws the NullReferenceException handled below.
				await _acceleratingTask;
			
				_cancellationTokenSource.Cancel();
			
				// For a positive angle this gives 0-360, which keeps the distance computed below
				// small.
				_sectorsObject.Angle = _sectorsObject.Angle % 360;

				// For example, with sector 2 and angle 100: 360 - 48 + 1080 - 100 = 1292. The
				// final angle is then 1392, which is 3 × 360 + 312, so the wheel rests at 360 - 24
				// × sector.
				var rotationDistance = 360 - SectorAngle * sectorToStop + 3 * 360 - _sectorsObject.Angle;

				// Uses the last frame's duration recorded by Update, or 17 ms if Update has not
				// run yet.
				var time = (float) (_currentGameTime?.ElapsedTime.TotalMilliseconds ?? 17);
			
				var constantSpeed = MaxVelocity * (1 / time);
			
				// A uniform slowdown from speed v to 0 covers distance d in time 2d / v. For
				// example, 6 / 17 ≈ 0.353 degrees per ms, so 1292 degrees takes about 7321 ms.
				var stoppingTime = 2 * rotationDistance / constantSpeed;
			
				// This factor is about 0.75, so the example above becomes about 5491 ms.
				var quadParameterCorrection = (float) Math.Sqrt(2) / 1.88562f;

				var rotationStoppingTime = stoppingTime * quadParameterCorrection;

				float previousAngle;
				using (var animator = new Animator(_framePulse))
				{
					previousAngle = 0;
					_decelerationTask = animator.CustomInterpolationAsync(
						rotationStoppingTime,
						_sectorsObject.Angle,
						rotationDistance + _sectorsObject.Angle,
						angle =>
						{
							// The speed becomes the per-callback change in angle, so the lug check
							// in Update keeps working as the wheel slows.
							_currentSpeed = angle - previousAngle;
							previousAngle = angle;
							_sectorsObject.Angle = angle;
						},
						MathHelper.LinearInterpolation,
						Quad.EaseOutOnUnitInterval
					);

					await _decelerationTask;
				}

				_currentSpeed = 0;
				// In the example, 360 - 1392 = -1032, which is 48 degrees modulo 360, that is 24 ×
				// sector.
				_blinkingSectorObject.Angle = 360 - _sectorsObject.Angle;
			}
			catch (NullReferenceException e)
			{
				// Builds a message naming each field found null and throws it as an
				// AnalyticException.
				var str = "RotationController StopAsync(int sectorToStop) ";
				if (_cancellationTokenSource == null)
					str += "_cancellationTokenSource == null; ";
				if (_sectorsObject == null)
					str += "_sectorsObject == null; ";
				if (_currentGameTime == null)
					str += "_currentGameTime == null; ";
				else
				{
					var t = _currentGameTime.ElapsedTime;
				}
				if (_blinkingSectorObject == null)
					str += "_blinkingSectorObject == null; ";

				throw new AnalyticException(str);
			}
		}

		public void Update(GameTime time)
		{
			_currentGameTime = time;
			
			// A speed of zero means the wheel is still, so the lug is left as it is.
			if (_currentSpeed <= 0)
				return;
			
			// Boundaries lie at 12 + 24k degrees. A remainder no larger than this step means a
			// boundary was crossed in the last step. For example, at angle 40 with speed 6: (40 -
			// 12) % 24 = 4, and 4 ≤ 6, so the lug is hit.
			if (_sectorsObject.Angle > HalfSectorAngle && (_sectorsObject.Angle - HalfSectorAngle) % SectorAngle <= _currentSpeed)
			{
				CollidedWithLug();

				_lugObject.Angle = -MaxLugDeflection; 
				
				return;
			}
			
			if (_lugObject.Angle < 0)
			{
				// At 0.1 degrees per ms, a lug at -20 returns toward 0 in about 200 ms.
				_lugObject.Angle += LugResistence * (float) time.ElapsedTime.TotalMilliseconds;
			}
		}
	}
}
