/*
 * Builds the stop animation for one double-respin bonus reel. The reel speeds up to the fast spin
 * speed, holds that speed, slows to the slow spin speed, and then lands on the symbols for that
 * reel taken from the current spin response. Engine, mapping and both spin configs are looked up
 * by bonus reel id from the aggregation provider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot356.Actions.Bonus
{
	public class Slot356StopDoubleRsBonusReelActionProvider : ISlotActionProvider<string>
	{
		private readonly int _bonusReelId;
		private readonly IReelSoundModel _reelSoundModel;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _bonusReelEngineProvider;
		public string ActionType { get; }

		public Slot356StopDoubleRsBonusReelActionProvider(
			int bonusReelId,
			IReelSoundModel reelSoundModel,
			IResponseProvider<SpinResponse> responseProvider,
			Slot356BonusReelEngineDoubleRsAggregationProvider bonusReelEngineProvider)
		{
			_bonusReelId = bonusReelId;
			_reelSoundModel = reelSoundModel;
			_responseProvider = responseProvider;
			_bonusReelEngineProvider = bonusReelEngineProvider;
			// The id as a string is the key the stop controller uses to find this provider.
			ActionType = bonusReelId.ToString();
		}

		public AbstractIntervalAction GetAction()
		{
			// The current response must already hold the spin result. Only the part of the full
			// ViewReels covered by this bonus reel's mapping is taken, and it is indexed by the
			// reel index inside that engine.
			var viewReels = _bonusReelEngineProvider.GetReelMapping(_bonusReelId).ExtractSubViewReels(_responseProvider.Current.ViewReels);
			 // For each reel, the speed ramps to the fast speed over AccelerationDuration and then
			 // waits that same duration plus ContinueDuration. Next it ramps to the slow speed
			 // over AccelerationDuration and waits that long again. Only then does it stop on the
			 // target symbols and wait for the reel to halt.
			 return new SlotStopActionBuilder(_bonusReelEngineProvider.GetReelEngine(_bonusReelId), _reelSoundModel)
				.AddReelStopAction((sb, reelIndex) => sb
					.ChangeVelocity(GetFastVelocity(), _bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).AccelerationDuration)
					.AddDelay(_bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).AccelerationDuration)
					.AddDelay(_bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).ContinueDuration)
					.ChangeVelocity(GetSlowVelocity(), _bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).AccelerationDuration)
					.AddDelay(_bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).AccelerationDuration)
					.AddReelStop(viewReels[reelIndex])
					.AddWaitReelStop())
				.Build();
		}

		/// <summary>
		/// Velocity is vertical only. Its size and sign come from the slow config's SpinSpeed.
		/// </summary>
		private Vector2D GetSlowVelocity()
		{
			return new Vector2D(0, (float) _bonusReelEngineProvider.GetSlowSpinConfig(_bonusReelId).SpinSpeed);
		}

		/// <summary>
		/// Same as the slow velocity, but it reads SpinSpeed from the fast spin config.
		/// </summary>
		private Vector2D GetFastVelocity()
		{
			return new Vector2D(0, (float) _bonusReelEngineProvider.GetFastSpinConfig(_bonusReelId).SpinSpeed);
		}
	}
}
