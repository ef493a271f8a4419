using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot144
{
	/// <summary>
	/// The landing animation of the wild icons of slot 144's family (154, 166, 180): each wild that lands on the
	/// reels plays its landing animation.
	/// </summary>
	internal class Slot144WildIconAnimationComponent : BaseSingleLandingAnimationComponent<BaseLandingAnimator>
	{
		public Slot144WildIconAnimationComponent(bool playLandingAfterStopPressed, params int[] wildIconIds)
			: base(playLandingAfterStopPressed, wildIconIds)
		{
		}
	}
}
