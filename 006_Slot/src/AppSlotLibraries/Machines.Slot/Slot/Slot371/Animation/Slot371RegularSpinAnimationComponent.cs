/*
 * Builds the reel start and stop animations for this slot's regular spins. Each build chooses
 * between a fast and a regular variant, based on FastSpinDataProvider. Start and stop are both
 * wrapped in a LazyTaskAction, so the real action is built only when it runs. It is then played
 * through the frame pulse and its duration is logged in milliseconds. Each reel stop clears every
 * icon substitution through Slot336SubstituteIconsController. The regular stop also runs
 * anticipation, an optional delay and landing animations. Slot403RegularSpinAnimationComponent
 * overrides only the regular per-reel stop.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot371.Animation;

internal class Slot371RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
{
    private readonly IFramePulse _framePulse;
    private readonly FastSpinDataProvider _fastSpinDataProvider;
    private readonly IList<ILandingAnimator> _landingAnimators;
    private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly ISlotStateProvider _stateProvider;
    private readonly IStageHolder _stageHolder;
    private readonly IAnticipationProvider _anticipationProvider;
    /// <summary>
    /// Shared with the stop sequences, which clear all substitutions right after each reel lands.
    /// </summary>
    private readonly Slot336SubstituteIconsController _substituteIconsController;
    private Logger Log = LogManager.Default.GetLogger("Slot371RegularSpinAnimationComponent");

    public Slot371RegularSpinAnimationComponent(IFramePulse framePulse,
        FastSpinDataProvider fastSpinDataProvider,
        IList<ILandingAnimator> landingAnimators,
        IGameStateMachine<SpinResponse> gameStateMachine,
        IMultiReelEngine multiReelEngine,
        ISlotStateProvider stateProvider,
        IStageHolder stageHolder,
        IAnticipationProvider anticipationProvider,
        Slot336SubstituteIconsController substituteIconsController)
    {
        _framePulse = framePulse;
        _fastSpinDataProvider = fastSpinDataProvider;
        _landingAnimators = landingAnimators;
        _gameStateMachine = gameStateMachine;
        _multiReelEngine = multiReelEngine;
        _stateProvider = stateProvider;
        _stageHolder = stageHolder;
        _anticipationProvider = anticipationProvider;
        _substituteIconsController = substituteIconsController;
    }

    /// <summary>
    /// The response argument is not read. StopAsync builds the stop sequence when the lazy action
    /// runs, so the fast-spin flag is checked at stop time, not when this method is called.
    /// </summary>
    protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
    {
        return new LazyTaskAction(
            async (cancellationToken) =>
            {
                await StopAsync(cancellationToken);
            });
    }

    private async Task StopAsync(CancellationToken token)
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();

        // Runs one anticipation-aware series across the reel engines, with CreateStopActionForReel
        // building each step. It is started with CancellationToken.None, so the lazy action's
        // token does not cancel it.
        await _framePulse.StartActionAsync(MultiEngineUtils
            .CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                CreateStopActionForReel),
            CancellationToken.None);

        // Elapsed time covers the whole stop series, all engines included.
        var time = stopwatch.ElapsedMilliseconds;

        Log.Info($"Stop action time: {time} ms");
    }


    /// <summary>
    /// The fast path is taken only when the fast-spin feature is enabled. Otherwise the virtual
    /// regular builder is used, which subclasses may replace.
    /// </summary>
    private AbstractIntervalAction CreateStopActionForReel(int index)
    {
        if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
        {
            return CreateRegularStopActionForReel(index);
        }

        return CreateFastStopActionForReel(index);
    }

    private AbstractIntervalAction CreateFastStopActionForReel(int index)
    {
        // Always builds against the first reel engine and its sub-view reels, whatever index is
        // passed in.
        int engineIndex = 0;

        var builder =
            new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    GetRegularSoundModel(),
                    BuildType.Fast)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Each reel stops on its part of the response's sub-view reels. The
                    // substitution clear then runs as its own async step before that reel's
                    // sequence moves on.
                    rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddCustom(new LazyTaskAction(c => _substituteIconsController.ClearAllSubstitutionsAsync(c)));
                })
                .AddWaitSlotStop();

        // Fading the stop sound is skipped during autospins.
        if (!_stateProvider.IsAutospins)
        {
            builder.AddFadeSlotStopSound();
        }

        return builder.Build();
    }

    protected virtual AbstractIntervalAction CreateRegularStopActionForReel(int index)
    {
        // Feeds the stop from the game state machine to the landing animators. This happens before
        // the per-reel steps that play their landing animations are built.
        BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

        int engineIndex = 0;

        var builder =
            new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    GetRegularSoundModel(),
                    BuildType.Regular)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Per reel, in order: start anticipation tied to the current stage's
                    // cancellation token, then wait 1000 ms only if this reel has anticipation.
                    // Next come the reel stop, the substitution clear and the landing animation
                    // for engine 0, and finally every anticipation is stopped.
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddCustom(new LazyTaskAction(c => _substituteIconsController.ClearAllSubstitutionsAsync(c)))
                        .AddLandingAnimation(_landingAnimators, engineIndex)
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop();

        if (!_stateProvider.IsAutospins)
        {
            builder.AddFadeSlotStopSound();
        }

        return builder.Build();
    }

    /// <summary>
    /// Deferred like the stop action, so StartAsync picks the fast or regular start only when the
    /// action runs.
    /// </summary>
    protected override AbstractIntervalAction CreateStartSpinAnimation()
    {
        return new LazyTaskAction(
            async (cancellationToken) =>
            {
                await StartAsync(cancellationToken);
            });
    }

    /// <summary>
    /// With fast spin disabled this returns the base class's start animation. Otherwise it returns
    /// the parallel fast-start action.
    /// </summary>
    private AbstractIntervalAction StartSpinAnimation()
    {
        if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
        {
            return base.CreateStartSpinAnimation();
        }

        return CreateStartFastSpinAnimation();
    }

    private async Task StartAsync(CancellationToken token)
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();

        // The start action is also run with CancellationToken.None, ignoring the lazy action's
        // token.
        await _framePulse.StartActionAsync(StartSpinAnimation(), CancellationToken.None);

        var time = stopwatch.ElapsedMilliseconds;

        Log.Info($"Start action time: {time} ms");
    }

    /// <summary>
    /// Starts one StartFastSpinAction per engine, all in parallel. Each uses that engine's lines
    /// render object, the regular start sound and a spin config built from the slot state and that
    /// engine's game config.
    /// </summary>
    private AbstractIntervalAction CreateStartFastSpinAnimation()
    {
        return MultiEngineUtils.CreateAllEnginesParallelAction(
            _reelEngines,
            i =>
                new StartFastSpinAction(
                    _fastSpinDataProvider,
                    _reelEngines[i],
                    _linesRenderObjects[i],
                    GetRegularSoundModel().GetStartSpinSound(),
                    MultiEngineUtils.GetSpinConfig(
                        _slotState,
                        _gameConfigs[i])));
    }
}
