/*
 * Plays landing animations for the given icon ids on one engine. It also turns each landing start
 * into a Slot179Events.LandingStarted message on the event aggregator, which
 * Slot179ProgressiveComponent handles to light chests.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.LandingAnimator;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	/// <summary>Landing of slot 179's denomination and diamond icons: each icon that starts landing is told as <see cref="Slot179Events.LandingStarted"/>.</summary>
	internal class Slot179ProgressiveLandingAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>
	{
		public Slot179ProgressiveLandingAnimationComponent(int engineIndex, bool playLandingAfterStopPressed, params int[] iconsIds)
			: base(engineIndex.GetArray(), playLandingAfterStopPressed, iconsIds)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			// Hooked after base.Initialize, which provides _landingAnimators. Deinitialize unhooks
			// the same animators before calling its base.
			_landingAnimators.ForEach(x => x.OnLandingStarted += OnLandingStarted);
		}

		public override void Deinitialize()
		{
			_landingAnimators.ForEach(x => x.OnLandingStarted -= OnLandingStarted);
			base.Deinitialize();
		}

		private void OnLandingStarted(int engineIndex, int reelIndex, int lineIndex, int iconId)
		{
			// The engine index is dropped because this component watches a single engine. The
			// message carries only the reel, line and icon id.
			MachineEnvironment.EventAggregator.SendMessage(new Slot179Events.LandingStarted(new IconIndex(reelIndex, lineIndex, iconId)));
		}
	}
}
