using TelmeRia.Slot.Components.LandingAnimator;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot144
{
	/// <summary>
	/// The landing animation of the wild icons of slot 144's family (154, 166, 180): each wild that lands on the
	/// main engine plays its landing animation.
	/// </summary>
	internal class Slot144WildIconAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>
	{
		private const int MainEngineIndex = 0;

		public Slot144WildIconAnimationComponent(bool playLandingAfterStopPressed, params int[] wildIconIds)
			: base(MainEngineIndex.GetArray(), playLandingAfterStopPressed, wildIconIds)
		{
		}
	}
}
