/*
 * Drives the reel-stop and no-win-line animations for the Slot333 free-spin state across a
 * multi-engine reel setup. The base free-spin component calls CreateFreeSpinAnimation to build one
 * parallel action over all engines, and CreateSlotStopAction to build the per-reel stop sequence
 * for engine 0. That sequence combines anticipation, landing-animator delays and a music fade.
 * Subscribe and Unsubscribe attach and detach a handler on the end-of-free-spins state, and that
 * handler clears the drawn lines when the state is left.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot333.Configs;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot333.AnimationComponents
{
    internal class Slot333FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        /// <summary>
        /// Passed to each FreeSpinNoWinLineAction as its last sound argument; this class reads the
        /// field but never assigns it.
        /// </summary>
        protected SoundPlayerNode FsSound;
        private readonly IStageHolder _stageHolder;
	    private readonly Slot333RegularConfig _regularConfig;
	    private readonly IMultiReelEngine _multiReelEngine;
	    private readonly Slot333GameMusicController _musicController;
	    private readonly IAnticipationConfig _anticipationConfig;
	    private readonly IAnticipationProvider _anticipationProvider;
	    private readonly IReelSoundModel _soundModel;
	    private readonly ISlotStateProvider _slotStateProvider;
	    private readonly IList<ILandingAnimator> _landingAnimators;
	    private readonly Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _gameStateMachine;

	    public Slot333FreeSpinsAnimationComponent(
		    IMultiEngineResponseHolder responseHolder,
		    IStageHolder stageHolder,
		    Slot333RegularConfig regularConfig,
		    IMultiReelEngine multiReelEngine,
		    Slot333GameMusicController musicController,
		    IAnticipationConfig anticipationConfig,
		    IAnticipationProvider anticipationProvider,
		    IReelSoundModel soundModel,
		    ISlotStateProvider slotStateProvider,
		    IList<ILandingAnimator> landingAnimators,
		    Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> gameStateMachine
		    ) : base(
		    responseHolder
	    )
	    {
		    _stageHolder = stageHolder;
		    _regularConfig = regularConfig;
		    _multiReelEngine = multiReelEngine;
		    _musicController = musicController;
		    _anticipationConfig = anticipationConfig;
		    _anticipationProvider = anticipationProvider;
		    _soundModel = soundModel;
		    _slotStateProvider = slotStateProvider;
		    _landingAnimators = landingAnimators;
		    _gameStateMachine = gameStateMachine;
	    }
	    /// <summary>
	    /// base.Subscribe runs before the extra handler is attached.
	    /// </summary>
	    public override void Subscribe()
	    {
		    base.Subscribe();
		    _gameStateMachine.GetEndOfFreeSpins().ParamedExited += OnParamedExited;
	    }

	    /// <summary>
	    /// Reverses Subscribe in mirror order: the local handler is removed before the base
	    /// unsubscribes. If the handler were left attached, a later end of free spins would still
	    /// clear lines after this component is torn down.
	    /// </summary>
	    public override void Unsubscribe()
	    {
		    _gameStateMachine.GetEndOfFreeSpins().ParamedExited -= OnParamedExited;
		    base.Unsubscribe();
	    }
	    /// <summary>
	    /// Builds one FreeSpinNoWinLineAction per engine index i and runs them in parallel. Every
	    /// per-engine argument is indexed by i, so the response holder, line models, render objects
	    /// and configs must each have an entry for every engine. The response parameter is not read
	    /// here; data comes from the response holder instead.
	    /// </summary>
	    protected override AbstractIntervalAction CreateFreeSpinAnimation(SpinResponse response) =>
		    MultiEngineUtils.CreateAllEnginesParallelAction(
			    _reelEngines,
			    i => new FreeSpinNoWinLineAction(
				    _reelEngines[i],
				    _responseHolder.SubViewReels[i],
				    _responseHolder.SubWinLines[i],
				    _slotParams.MultiLineModels[i],
				    _linesRenderObjects[i],
				    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
				    MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
				    FsSound
			    )
		    );
	    protected override AbstractIntervalAction CreateSlotStopAction(
		    SpinResponse response,
		    ISpinConfig spinConfig,
		    IReelSoundModel soundModel
	    )
	    {
		    // Hands the stop state to the landing animators before the builder below asks them for
		    // GetDelayForReel and landing animations.
		    BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);
		    // Fixed at 0, so only the first engine's reels, view reels and landing slot take part
		    // in this stop sequence.
		    var engineIndex = 0;
		    var fadeStopGameMusicAction = new FadeStopSoundAction(_musicController.GetBaseGameMusic());

		    var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
		    // For each reel: start anticipation under the current stage's cancellation token, then
		    // wait the anticipation duration only if this reel has anticipation. Next wait the
		    // summed landing delays, stop the reel unconditionally on its view reel, and play the
		    // landing animation. Then either pause ReelStopDelay or wait for the reel to stop.
		    // Example with 5 reels: at index 2, if reel 3 is anticipated the step waits for the
		    // stop instead of delaying. At index 4, 5 < 5 is false, so neither happens. Finally
		    // wait for the whole slot, then fade the base music unless autospins are on.
		    return new SlotStopActionBuilder(reelEngine, _soundModel)
			    .AddReelStopSound()
			    .AddReelStopAction((rb, reelIndex) => rb
				    .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
				    .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
				    .AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)))
				    .AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => true)
				    .AddLandingAnimation(_landingAnimators, engineIndex, 0)
				    .AddDelayIf(_regularConfig.ReelStopDelay, () =>
					    reelIndex + 1 < reelEngine.ReelConfig.ReelCount && !_anticipationProvider.HasAnticipation(reelIndex + 1)
				    )
				    .AddWaitReelStopIf(() => reelIndex + 1 < reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(reelIndex + 1))
				    .AddStopAllAnticipations()
			    )
			    .AddWaitSlotStop()
			    .AddCustomIf(fadeStopGameMusicAction, () => !_slotStateProvider.IsAutospins)
			    .Build();
	    }

	    /// <summary>
	    /// Clears the shared drawable-line list whenever the end-of-free-spins state exits,
	    /// whatever the previous and current responses are.
	    /// </summary>
	    private void OnParamedExited(SpinResponse previous, SpinResponse current)
	    {
		    MachineEnvironment.LineRenderObject.DrawableLines.Clear();
	    }
    }
}
