/*
 * Reuses the Slot275 free-spin animation, but builds a reel-stop action that also drives the
 * social jackpot anticipation panel. The base class decides when CreateSlotStopAction is called;
 * this override only changes which action it returns.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Linq;
	using Monosyne.Actions.Interval;
	using TelmeRia.Core.BaseGame.Config;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Core.ReelsSceneObjects;
	using TelmeRia.Core.Sounds;
	using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
	using TelmeRia.Slot.Slot.Slot275.FreeSpins;

	internal class Slot364FreeSpinAnimationComponent : Slot275FreeSpinAnimationComponent
	{
		private readonly ISocialJackpotItemAnticipationController _socialJackpotController;

		public Slot364FreeSpinAnimationComponent(
			IResponseProvider<SpinResponse> response,
			IReelsLinesObject renderer,
			ISocialJackpotItemAnticipationController socialJackpotController)
			: base(response, renderer)
		{
			_socialJackpotController = socialJackpotController;
		}

		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
		{
			// The null-conditional gives null when the environment has no activator list.
			// FirstOrDefault gives null when the list is empty. In both cases the stop action gets
			// no anticipator.
			return new Slot364SocialJpSlotStopAction(
				_socialJackpotController,
				this.MachineEnvironment.ReelEngine,
				response.ViewReels,
				spinConfig,
				this.MachineEnvironment.GameConfig.AnticipationConfig,
				soundModel,
				MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
		}
	}
}
