/*
 * Drives the free-spin no-win-lines animation. The stop action lands the reels in the same
 * per-reel order as the bonus and regular spins. The free-spin animation is a wild-line action fed
 * with the response's reels and win lines, every wild icon index and a wild sound. The wild sound
 * is looked up once in InitializeAsync, so that must finish before CreateFreeSpinAnimation runs;
 * otherwise the action receives a null sound.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines.Animations.Wilds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot322.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322
{
	internal class Slot322NoWinLinesFreeSpinAnimationComponent : NoWinLinesFreeSpinAnimationWildsComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
		private readonly IReelEngine _reelEngine;
		private readonly IReelSoundModel _soundModel;
		private readonly IAnticipationProvider _anticipationProvider;
		private readonly IAnticipationConfig _anticipationConfig;
		private readonly IStageHolder _stageHolder;
		private readonly ISlotSceneProvider _sceneProvider;

		public Slot322NoWinLinesFreeSpinAnimationComponent(
			IList<ILandingAnimator> landingAnimators,
			IGameStateMachine<SpinResponse> gameStateMachine,
			IReelEngine reelEngine,
			IReelSoundModel soundModel,
			IAnticipationProvider anticipationProvider,
			IAnticipationConfig anticipationConfig,
			IStageHolder stageHolder,
			ISlotSceneProvider sceneProvider)
		{
			_landingAnimators = landingAnimators;
			_gameStateMachine = gameStateMachine;
			_reelEngine = reelEngine;
			_soundModel = soundModel;
			_anticipationProvider = anticipationProvider;
			_anticipationConfig = anticipationConfig;
			_stageHolder = stageHolder;
			_sceneProvider = sceneProvider;
		}

		/// <summary>
		/// Set only by InitializeAsync and null until then.
		/// </summary>
		private SoundPlayerNode _wildSound;

		public override async Task InitializeAsync(CancellationToken token)
		{
			await base.InitializeAsync(token);

			// Uses the second entry of WildIcons, so the slot parameters need at least two wild
			// icons; with icon index 7, for example, the node looked up is icon_7_sound.
			var icon = MachineEnvironment.SlotParams.WildIcons[1].IconIndex;
			_wildSound = ((AbstractNode)_sceneProvider.SoundScene).FindById<ControlNode>($"icon_{icon}_sound").ExtractSound();
		}

		protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response)
		{
			// All wild icon indexes are passed to the action, not only the one whose sound was
			// cached, together with the played non-wilds tracked by the base component.
			return new Slot322FreeSpinNoWinLineWildsAction(
				MachineEnvironment.ReelEngine,
				response.ViewReels,
				response.WinLines,
				MachineEnvironment.LineModel,
				MachineEnvironment.LineRenderObject,
				MachineEnvironment.GameConfig.FreeSpinConfig,
				MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
				FsSound,
				_wildSound,
				string.Empty,
				MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList(),
				PlayedNonWilds);
		}

		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
		{
			// Hands the landing animators to the stop state's response handling before the reel
			// stop sequence is built.
			_gameStateMachine.GetStop().ProcessResponse(_landingAnimators);
			return new SlotStopActionBuilder(_reelEngine, _soundModel)
				.AddReelStopSound()
				.AddReelStopAction((rb, reelIndex) =>
				{
					// Per reel: anticipation tied to the stage's cancellation token, an extra
					// anticipation-duration delay only for reels with anticipation, the summed
					// landing-animator delay, the landing animation, then the stop on this reel's
					// column from the response.
					rb
					.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
					.AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
					.AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)))
					.AddLandingAnimation(_landingAnimators, 0, 0)
					.AddReelStop(response.ViewReels[reelIndex])
					.AddWaitReelStop()
					.AddStopAllAnticipations();
				})
				.AddWaitSlotStop()
				.AddFadeSlotStopSound()
				.Build();
		}
	}
}
