/*
 * Chooses the reel-stop action for scatter animations on slot 364. During free spins it builds the
 * social jackpot stop action, which also takes the anticipation panel controller. Otherwise it
 * builds the plain SlotStopAction. Both use the regular spin config, the regular sound model and
 * the first anticipator activator, if any.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Linq;
	using Monosyne.Actions.Interval;
	using TelmeRia.Core.BaseGame.Config;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
	using TelmeRia.Slot.Actions.Lines.Animations;
	using TelmeRia.Slot.Common.Infra;
	using TelmeRia.Slot.Scene;
	using TelmeRia.Slot.Actions.Stop;

	class Slot364ScatterAnimationComponent : ScatterAnimationComponent
	{
		/// <summary>
		/// Used only when building the free-spin stop action.
		/// </summary>
		private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
		private readonly ISlotStateProvider _stateProvider;

		public Slot364ScatterAnimationComponent(
			ISocialJackpotItemAnticipationController socialJackpotController,
			ISlotStateProvider stateProvider,
			ISlotSceneProvider sceneProvider)
		{
			_socialJackpotController = socialJackpotController;
			_stateProvider = stateProvider;
		}

		protected override AbstractIntervalAction CreateSlotStopAction(
			SpinResponse response)
		{
			// The slot state is read each time an action is built. The same component therefore
			// switches between the two actions as the game enters and leaves free spins.
			if (_stateProvider.IsFreespins)
			{
				return new Slot364SocialJpSlotStopAction(
					_socialJackpotController,
					MachineEnvironment.ReelEngine,
					response.ViewReels,
					this.GetRegularSpinConfig(),
					MachineEnvironment.GameConfig.AnticipationConfig,
					base.GetRegularSoundModel(),
					MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
			}

			return new SlotStopAction(
				MachineEnvironment.ReelEngine,
				response.ViewReels,
				this.GetRegularSpinConfig(),
				MachineEnvironment.GameConfig.AnticipationConfig,
				this.GetRegularSoundModel(),
				MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
		}
	}
}
