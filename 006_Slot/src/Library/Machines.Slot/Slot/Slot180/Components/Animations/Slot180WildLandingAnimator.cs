/*
 * Reuses the base wild landing animator unchanged except for the substitute icon id, which is
 * fixed at 58. Every constructor argument is passed straight to the base.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot180.Animations
{
	internal class Slot180WildLandingAnimator : Slot144WildLandingAnimator
	{
		protected override int SubstituteIconId => 58;

		public Slot180WildLandingAnimator(
			ReelEngine reelEngine,
			int engineIndex,
			int gameSubTypeId,
			Func<List<List<int>>> viewReelsGetter,
			bool playLandingAfterStopPressed,
			params int[] iconsIds)
			: base(
				reelEngine,
				engineIndex,
				gameSubTypeId,
				viewReelsGetter,
				playLandingAfterStopPressed,
				iconsIds)
		{

		}
	}
}
