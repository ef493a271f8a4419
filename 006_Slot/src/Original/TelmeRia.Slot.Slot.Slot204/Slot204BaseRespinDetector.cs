/*
 * Marks a response as a base respin when the respin counter is exactly 1 and the current
 * response's sticky-index count equals the count given to the constructor.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot204
{
	public class Slot204BaseRespinDetector : IActivityEngineDetector
	{
		private const int BaseRespinTriggerCount = 1;

		private readonly int _countToTrigger;

		public Slot204BaseRespinDetector(int countToTrigger)
		{
			_countToTrigger = countToTrigger;
		}

		public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
		{
			// The viewReels and previous arguments are never read, so callers may pass null for
			// previous.
			bool isBaseRespinCondition = current.FromStickyIndexes(current.ViewReels.Count).Count == _countToTrigger;
			bool currentRespinSteip = current.ReSpinCount == BaseRespinTriggerCount;

			return isBaseRespinCondition && currentRespinSteip;
		}
	}
}
