/*
 * Builds the reel stop action used when scatters are animated. The stop is an anticipation-aware
 * series over the reel engines, and each engine's step is built as fast or regular according to
 * the fast-spin flag. Here the index passed in selects the engine. Reels stop on that engine's
 * sub-view reels, with no substitution clearing and no stop-sound fade. The series is returned
 * directly, not wrapped in a timed lazy task.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot371.Animation;

internal class Slot371ScatterAnimationComponent : MultiEngineScatterAnimationComponent
{
    private readonly FastSpinDataProvider _fastSpinDataProvider;
    private readonly IList<ILandingAnimator> _landingAnimators;
    private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IStageHolder _stageHolder;
    private readonly IAnticipationProvider _anticipationProvider;

    public Slot371ScatterAnimationComponent(FastSpinDataProvider fastSpinDataProvider,
        IList<ILandingAnimator> landingAnimators,
        IGameStateMachine<SpinResponse> gameStateMachine,
        IMultiReelEngine multiReelEngine,
        IStageHolder stageHolder,
        IAnticipationProvider anticipationProvider)
    {
        _fastSpinDataProvider = fastSpinDataProvider;
        _landingAnimators = landingAnimators;
        _gameStateMachine = gameStateMachine;
        _multiReelEngine = multiReelEngine;
        _stageHolder = stageHolder;
        _anticipationProvider = anticipationProvider;
    }

    /// <summary>
    /// The response argument is not read. The stop series comes from the same multi-engine helper
    /// the regular spin component uses.
    /// </summary>
    protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
    {
        return
            MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                ConditionalCreateStopActionForReel);
    }

    /// <summary>
    /// Called with an engine index. It uses the fast builder only when the fast-spin feature is
    /// enabled.
    /// </summary>
    private AbstractIntervalAction ConditionalCreateStopActionForReel(int index)
    {
        if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
        {
            return CreateStopActionForReel(index);
        }

        return CreateFastStopActionForReel(index);
    }

    /// <summary>
    /// Unlike the regular spin component, the index here picks both the reel engine and the
    /// sub-view reels, so each engine stops on its own part of the response.
    /// </summary>
    private AbstractIntervalAction CreateFastStopActionForReel(int engineIndex)
    {
        return
            new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], GetRegularSoundModel(),
                    BuildType.Fast)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => { rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex]); })
                .AddWaitSlotStop()
                .Build();
    }

    /// <summary>
    /// The builder is created without a BuildType, so the builder's default applies.
    /// </summary>
    private AbstractIntervalAction CreateStopActionForReel(int engineIndex)
    {
        // The stop response is sent to the landing animators each time an engine's regular stop
        // action is built.
        BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

        return
            new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], GetRegularSoundModel())
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Per reel: start anticipation on the stage's cancellation token, then a 1000
                    // ms delay only if this reel has anticipation. Then the reel stops, the
                    // landing animation for this engine plays, and every anticipation is stopped.
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddLandingAnimation(_landingAnimators, engineIndex)
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop()
                .Build();
    }
}
