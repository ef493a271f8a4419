/*
 * Conditional landing animator for free spins that passes all its constructor arguments to the
 * base class unchanged.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	internal class Slot322FreeSpinsConditionalLandingAnimator : ConditionalLandingAnimator
	{
		/// <summary>
		/// One landing icon is enough to meet the win threshold.
		/// </summary>
		protected override int MinimumLandingIconsToWin => 1;

		public Slot322FreeSpinsConditionalLandingAnimator(ReelEngine reelEngine, int engineIndex, int gameSubTypeId, Func<List<List<int>>> viewReelsGetter, bool playLandingAfterStopPressed, params int[] iconsIds)
			: base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, iconsIds)
		{
		}
	}
}
