/*
 * Starts and stops the reels in free spins and respins with non-anticipating actions and runs the
 * landing animators on stop. Around the respin phases it publishes respin start or end and
 * popup-opened messages, then delegates to the base animations. Listeners are therefore told
 * before those animations are built. A respin start with no winning lines skips the base animation
 * entirely.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot129.NonAnticipator;
using Monosyne.Actions.Interval;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot180.Animations
{
	internal class Slot180FreeSpinAnimationComponent : RespinFreeSpinAnimationComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;

		public Slot180FreeSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
		{
			_landingAnimators = landingAnimators;
		}

		protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
		{
			return new NonAnticipatorStartSpinAction(
				MachineEnvironment.ReelEngine,
				MachineEnvironment.LineRenderObject,
				MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
				spinConfig);
		}

		protected override AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
		{
			// Recovery into respins announces their start, just as a fresh respin entry does.
			MachineEnvironment.EventAggregator.SendMessage<RespinEvents.Start>();
			return base.RespinsRecoveryAnimation(current);
		}

		protected override AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
		{
			// Popup-opened goes out before respin start, and both go out before the base animation
			// is created.
			MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
			MachineEnvironment.EventAggregator.SendMessage<RespinEvents.Start>();
			return base.MakeRequestToStopBeginRespinsAnimation(current);
		}

		protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
		{
			if (current.WinLines.Count <= 0)
			{
				// With no winning lines there is nothing to show before respins, so an empty
				// action stands in for the base animation.
				return new EmptyIntervalAction();
			}

			return base.StopToBeginRespinsAnimation(current);
		}

		protected override AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
		{
			// End is announced before the popup-opened message and before the base animation is
			// built.
			MachineEnvironment.EventAggregator.SendMessage<RespinEvents.End>();
			MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
			return base.StopToEndRespinsAnimation(current);
		}

		protected override AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current)
		{
			MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
			return base.MakeRequestToStopRespinsAnimation(current);
		}

		protected override AbstractIntervalAction CreateSlotStopAction(
			SpinResponse response,
			ISpinConfig spinConfig,
			IReelSoundModel soundModel)
		{
			// The landing animators process the stop state's response before the stop action that
			// drives them is created.
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			return
				new NonAnticipatorSlotStopAction(
					MachineEnvironment.ReelEngine,
					response.ViewReels,
					spinConfig,
					soundModel,
					_landingAnimators
				);
		}
	}
}
