/*
 * Parametric landing animator that stops the "anticipation" animation on each icon as its landing
 * finishes. Initialize subscribes the handler and Unsubscribe removes it, so the two must be
 * called as a pair.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	internal class Slot355ReferenceAnimationLandingAnimator : ParametricLandingAnimator
	{
		public Slot355ReferenceAnimationLandingAnimator(TelmeRia.Core.ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed,
														int minIconsToWin, int[] maxIconsOnReel, params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
														playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
		{
		}

		public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
		{
			base.Initialize(soundsScene, iconModel);

			// Subscribing after base initialization means the handler is attached only once the
			// base animator is set up.
			OnLandingEnded += LandingEnded;
		}

		private void LandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
		{
			// Uses the entity the reel engine reports as force-stopped at this reel and line. The
			// engine index and icon id are not used.
			Entity entity = _reelEngine.GetForceStopedEntity(reelIndex, lineIndex);

			_reelEngine.StopAnimation(entity, "anticipation");
		}

		public override void Unsubscribe()
		{
			// The handler is removed before the base cleanup runs. Calling Initialize again
			// without this step would attach a second handler.
			OnLandingEnded -= LandingEnded;

			base.Unsubscribe();
		}
	}
}
