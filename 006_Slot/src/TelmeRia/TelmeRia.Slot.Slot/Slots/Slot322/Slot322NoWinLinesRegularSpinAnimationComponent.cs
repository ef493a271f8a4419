/*
 * Supplies the regular-spin start and stop animations. The stop sequence matches the bonus and
 * free-spin components, with per-reel anticipation, landing delays and a landing animation before
 * each reel stops on its column of the response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;


namespace TelmeRia.Slot.Slot.Slot322
{
	internal class Slot322NoWinLinesRegularSpinAnimationComponent : NoWinLinesRegularSpinAnimationComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;
		private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
		private readonly IReelEngine _reelEngine;
		private readonly IReelSoundModel _soundModel;
		private readonly IAnticipationProvider _anticipationProvider;
		private readonly IAnticipationConfig _anticipationConfig;
		private readonly IStageHolder _stageHolder;

		public Slot322NoWinLinesRegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> gameStateMachine, IReelEngine reelEngine, IReelSoundModel soundModel, IAnticipationProvider anticipationProvider, IAnticipationConfig anticipationConfig, IStageHolder stageHolder) 
		{
			_reelEngine = reelEngine;
			_soundModel = soundModel;
			_anticipationProvider = anticipationProvider;
			_anticipationConfig = anticipationConfig;
			_stageHolder = stageHolder;
			_landingAnimators = landingAnimators;
			_gameStateMachine = gameStateMachine;
		}
		protected override AbstractIntervalAction CreateStartSpinAnimation()
		{
			ReelEngine reelEngine = MachineEnvironment.ReelEngine;
			// Takes the first anticipator activator, or passes null when the activator collection
			// is null or empty; the anticipation config, line renderer, start sound and spin
			// config all come from the regular-spin setup.
			return new StartSpinAction(reelEngine, MachineEnvironment.AnticipatorActivator?.FirstOrDefault(), MachineEnvironment.GameConfig.AnticipationConfig, MachineEnvironment.LineRenderObject, GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
		}
		protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
		{
			// Landing animators are handed to the stop state's response handling before their
			// per-reel delays are read below.
			_gameStateMachine.GetStop().ProcessResponse(_landingAnimators);

			return new SlotStopActionBuilder(_reelEngine, _soundModel)
				.AddReelStopSound()
				.AddReelStopAction((rb, reelIndex) =>
				{
					// Example: with anticipation on reel 2 and landing delays of 0.1 and 0.4, reel
					// 2 waits the anticipation duration plus 0.5 before its landing animation and
					// stop, while reels without anticipation skip the first wait. Each reel stops
					// on its own column of the response's view reels, so ViewReels needs an entry
					// for every reel index.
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
