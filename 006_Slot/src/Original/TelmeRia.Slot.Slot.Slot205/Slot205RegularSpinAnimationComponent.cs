/*
 * Regular-spin animation component that builds Slot205 reel stop actions from the regular spin
 * config and sound model. While subscribed, it listens for LongSpinRequested. A received request
 * sets a flag that the next CreateSlotStopAction passes on, delaying reel 0, and then clears.
 * Landing animators are processed with the Stop state before each stop action is built.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Slots.Common;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot205.Animations
{
	internal class Slot205RegularSpinAnimationComponent : RegularSpinAnimationComponent, IListener<Slot205Events.LongSpinRequested>
	{
		private readonly IList<ILandingAnimator> _landingAnimators;
		private bool _isNeedToDelay;

		public Slot205RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
		{
			_landingAnimators = landingAnimators;
		}

		public override void Subscribe()
		{
			MachineEnvironment.EventAggregator.AddListener(this);
		}

		public override void Unsubscribe()
		{
			MachineEnvironment.EventAggregator.RemoveListener(this);
		}

		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
		{
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			// 1 is passed as the maximum win icons per reel, the same as the other Slot205
			// components.
			var stopAction = new Slot205SlotStopActionWithManyScatters(
				MachineEnvironment.ReelEngine,
				response.ViewReels,
				GetRegularSpinConfig(),
				GetRegularSoundModel(),
				MachineEnvironment.GameConfig.AnticipationConfig,
				MachineEnvironment.AnticipatorActivator.FirstOrDefault(),
				_landingAnimators,
				1,
				_isNeedToDelay);
			// Resetting here makes the delay apply to a single stop; several requests before a
			// stop still give one delay.
			_isNeedToDelay = false;
			return stopAction;
		}

		public void Handle(Slot205Events.LongSpinRequested message)
		{
			_isNeedToDelay = true;
		}
	}
}
