/*
 * Narrows the shared respin detector so that respins the injected detector treats as base respins
 * are not reported as respin activity. The first respin step is never active. The last step
 * depends only on whether the previous response was a base respin.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot204
{
	internal class Slot204RespinActivityEngineDetector : ReSpinsActivityEngineDetector
	{
		private readonly IActivityEngineDetector _baseRespinDetector;

		public Slot204RespinActivityEngineDetector(IActivityEngineDetector baseRespinDetector)
		{
			_baseRespinDetector = baseRespinDetector;
		}

		private bool IsBaseRespin(SpinResponse response)
		{
			// Passes null as the previous response, so the injected detector must not read it.
			return _baseRespinDetector.IsActive(response.ViewReels, response, null);
		}

		public override bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
		{
			if (previous == null)
			{
				// With no previous response, only the current response can be checked for a base
				// respin.
				return IsActive(current) && !IsBaseRespin(current);
			}

			if (IsFirstReSpin(current, previous))
			{
				return false;
			}

			if (IsLastReSpin(current, previous))
			{
				return !IsBaseRespin(previous);
			}

			return IsActive(current) && !IsBaseRespin(previous);
		}
	}
}
