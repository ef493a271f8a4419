/*
 * Gives the scatter path the same landing stop as the regular spin component: the Stop state goes
 * through BaseLandingAnimator.ProcessResponse first, and the stop action differs only by passing
 * the trailing argument 1 to Slot144SlotStopActionWithLanding.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot144
{
	internal class Slot144ScatterAnimationComponent : ScatterAnimationComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;
		
		public Slot144ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
		{
			_landingAnimators = landingAnimators;
		}

		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
		{
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			
			return new Slot144SlotStopActionWithLanding(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(), MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(),
				MachineEnvironment.AnticipatorActivator.FirstOrDefault(), _landingAnimators, 1);
		}
	}
}
