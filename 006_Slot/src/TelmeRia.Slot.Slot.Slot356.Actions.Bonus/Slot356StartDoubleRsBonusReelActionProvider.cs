/*
 * Supplies the spin action that starts one double-respin bonus reel. The reel engine and slow spin
 * config are looked up by bonus reel id. ActionType is that id as a string and is the key the
 * start controller uses.
 */
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;

namespace TelmeRia.Slot.Slot.Slot356.Actions.Bonus
{
	public class Slot356StartDoubleRsBonusReelActionProvider : ISlotActionProvider<string>
	{
		private readonly int _bonusReelId;
		private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _engineDoubleRsProvider;
		public string ActionType { get; }

		public Slot356StartDoubleRsBonusReelActionProvider(int bonusReelId, Slot356BonusReelEngineDoubleRsAggregationProvider engineDoubleRsProvider)
		{
			_bonusReelId = bonusReelId;
			_engineDoubleRsProvider = engineDoubleRsProvider;
			ActionType = bonusReelId.ToString();
		}

		public AbstractIntervalAction GetAction()
		{
			// A new SpinAction is created on every call, so each start gets its own action
			// instance.
			return new SpinAction(
				_engineDoubleRsProvider.GetReelEngine(_bonusReelId),
				_engineDoubleRsProvider.GetSlowSpinConfig(_bonusReelId)
			);
		}
	}
}
