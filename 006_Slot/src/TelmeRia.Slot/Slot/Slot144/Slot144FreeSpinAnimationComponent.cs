using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot144
{
	/// <summary>The free spins of the slots on 144's reels: their reels stop as its regular spin's do, with the landing animators.</summary>
	internal class Slot144FreeSpinAnimationComponent : FreeSpinAnimationComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;

		public Slot144FreeSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
		{
			_landingAnimators = landingAnimators;
		}

		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
		{
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

			return new Slot144SlotStopActionWithLanding(MachineEnvironment.ReelEngine, response.ViewReels, spinConfig, MachineEnvironment.GameConfig.AnticipationConfig, soundModel,
				MachineEnvironment.AnticipatorActivator?.FirstOrDefault(), _landingAnimators);
		}
	}

	/// <summary>The bonus spin of the slots on 144's reels (the common one).</summary>
	internal class Slot144BonusAnimationComponent : BonusAnimationComponent
	{
	}
}
