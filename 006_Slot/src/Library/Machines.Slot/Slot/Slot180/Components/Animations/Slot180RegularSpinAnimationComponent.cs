/*
 * Uses the non-anticipating base but swaps in a line animation that also pays scatters. That
 * action receives the response's view reels and win lines, the wild, bonus and scatter icon
 * indexes held by the base, the win sound, and the "repeated" mode string.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot129.NonAnticipator;
using Monosyne.Actions.Interval;
using Slots.Common;
using TelmeRia.Slot.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events;
using TelmeRia.Core.BaseGame.Config;

namespace TelmeRia.Slot.Slot.Slot180.Animations
{
	internal class Slot180RegularSpinAnimationComponent : NonAnticipatorRegularSpinAnimationComponent
	{
		public Slot180RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators) : base(landingAnimators)
		{

		}

		protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
		{
			return new RegularSpinLineActionWithScatterPay(
				MachineEnvironment.ReelEngine,
				response.ViewReels,
				response.WinLines,
				MachineEnvironment.LineModel,
				MachineEnvironment.LineRenderObject,
				GetRegularSpinConfig(),
				"repeated",
				_wildsIconsIndexes,
				_bonusIconsIndexes,
				_scatterIconsIndexes,
				soundModelFactory.GetWinSound()
			);
		}
	}
}
