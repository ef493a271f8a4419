/*
 * A landing animator that is bound at construction to one engine's icon model and to a calculator
 * factory. Initialize always uses the icon model it was constructed with and ignores the one
 * passed in. The landing calculator comes from the factory, so the factory chosen decides between
 * the shared rule and the Slot280 run-from-reel-1 rule.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.Landing
{
	internal class Slot280LandingAnimator : ParametricLandingAnimator
	{
		private readonly IIconModel _iconModel;
		private readonly ISlot280LandingCalculatorFactory _landingCalculatorFactory;
		public Slot280LandingAnimator(
			IIconModel iconModel,
			ISlot280LandingCalculatorFactory landingCalculatorFactory,
			ReelEngine reelEngine,
			int engineIndex,
			int gameSubTypeId,
			Func<List<List<int>>> viewReelsGetter,
			bool playLandingAfterStopPressed,
			int minIconsToWin,
			int[] maxIconsOnReel,
			params int[] iconsIds)
			:base(reelEngine,
				engineIndex,
				gameSubTypeId,
				viewReelsGetter,
				playLandingAfterStopPressed,
				minIconsToWin,
				maxIconsOnReel,
				iconsIds)
		{
			_iconModel = iconModel;
			_landingCalculatorFactory = landingCalculatorFactory;
		}

		public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
		{
			base.Initialize(soundsScene, _iconModel);
		}

		protected override LandingCalculator CreateLandingCalculator(IList<int> maxLandingIconsOnReels, IList<int> iconsIds, int minIconsToWin)
		{
			return _landingCalculatorFactory.CreateLandingCalculator(maxLandingIconsOnReels, iconsIds, minIconsToWin);
		}
	}
}
