/*
 * Landing animator for free spins that plays landings on an engine only when the progressive
 * helper reports that engine as active for the current response. The previous response must also
 * not have reached the end of progress.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
internal class Slot119FreeSpinsLandingAnimator : BaseLandingAnimator
{
	/// <summary>
	/// Its own instance, separate from the one shared by the progressive component.
	/// </summary>
	private readonly Slot119ProgressiveStateHelper _progressiveStateHelper = new Slot119ProgressiveStateHelper();

	public Slot119FreeSpinsLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, 
		System.Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
		: base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
	{
	}
	
	protected override bool IsLandingActive(SpinResponse current, SpinResponse previous, int engineIndex)
	{
		return _progressiveStateHelper.IsProgressiveEngineActive(current, engineIndex) &&
		       !_progressiveStateHelper.IsEndOfProgressReached(previous);
	}
}
}
