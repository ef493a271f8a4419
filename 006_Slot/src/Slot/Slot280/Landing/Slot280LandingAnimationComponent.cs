/*
 * A landing animation component that gives each created Slot280LandingAnimator the icon model of
 * its own engine and the landing calculator factory.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;
using Monosyne.Components;
using ReelsEngine;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.Landing
{
	internal class Slot280LandingAnimationComponent : ParametricLandingAnimationComponent<Slot280LandingAnimator>
	{
		private readonly ISlot280LandingCalculatorFactory _landingCalculatorFactory;
		private readonly IMultiIconModel _multiIconModel;
		public Slot280LandingAnimationComponent(
			IList<int> enginesIndexes,
			bool playLandingAfterStopPressed,
			ISlot280LandingCalculatorFactory landingCalculatorFactory,
			IMultiIconModel multiIconModel,
			int minIconsToWin,
			int [] maxIconOnReel = null,
			params int[] iconsIds)
			:
				base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
		{
			_landingCalculatorFactory = landingCalculatorFactory;
			_multiIconModel = multiIconModel;
		}

		protected override object[] GetParameters(
			ReelEngine reelEngine,
			int engineIndex,
			int gameSubTypeId,
			Func<List<List<int>>> viewReelsGetter,
			GameComponent soundsScene,
			IIconModel iconModel,
			bool playLandingAfterStopPressed,
			int[] iconsIds)
		{
			var parameters = base.GetParameters(
				reelEngine,
				engineIndex,
				gameSubTypeId,
				viewReelsGetter,
				soundsScene,
				iconModel,
				playLandingAfterStopPressed,
				iconsIds);

			// The two extra values go in front of the base parameters because
			// Slot280LandingAnimator's constructor takes the icon model and the factory first. The
			// icon model comes from the multi-icon model for this engine index rather than the
			// iconModel argument, and reordering either side would break the match.
			return new object[] { _multiIconModel.IconModels[engineIndex], _landingCalculatorFactory }.Concat(parameters).ToArray();
		}
	}
}
