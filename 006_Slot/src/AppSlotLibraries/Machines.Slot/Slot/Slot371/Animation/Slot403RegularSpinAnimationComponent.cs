/*
 * Variant of the regular spin component that reuses its start animation, fast stop and timed stop
 * wrapper, overriding only the regular per-reel stop. The override keeps anticipation, the
 * conditional 1000 ms delay, the reel stop and substitution clearing. It does not send the stop to
 * landing animators and adds no landing animation. It keeps its own references to the needed
 * dependencies, because the base class stores them in private fields.
 */
using System.Collections.Generic;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot336.Features.Progression;
using Monosyne;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot371.Animation;

internal class Slot403RegularSpinAnimationComponent : Slot371RegularSpinAnimationComponent
{
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly ISlotStateProvider _stateProvider;
    private readonly Slot336SubstituteIconsController _substituteIconsController;
    private readonly IAnticipationProvider _anticipationProvider;
    private readonly IStageHolder _stageHolder;

    public Slot403RegularSpinAnimationComponent(IFramePulse framePulse,
        FastSpinDataProvider fastSpinDataProvider,
        IList<ILandingAnimator> landingAnimators,
        IGameStateMachine<SpinResponse> gameStateMachine,
        IMultiReelEngine multiReelEngine,
        ISlotStateProvider stateProvider,
        IStageHolder stageHolder,
        IAnticipationProvider anticipationProvider,
        Slot336SubstituteIconsController substituteIconsController)
        : base(framePulse,
            fastSpinDataProvider,
            landingAnimators,
            gameStateMachine,
            multiReelEngine,
            stateProvider,
            stageHolder,
            anticipationProvider,
            substituteIconsController)
    {
        // The same instances are also passed to the base constructor, so both classes work on
        // shared objects.
        _multiReelEngine = multiReelEngine;
        _stateProvider = stateProvider;
        _substituteIconsController = substituteIconsController;
        _anticipationProvider = anticipationProvider;
        _stageHolder = stageHolder;
    }

    /// <summary>
    /// Replaces the base version, which the base's CreateStopActionForReel calls when fast spin is
    /// off. Leaving out ProcessResponse and AddLandingAnimation means regular stops here play no
    /// landing animations.
    /// </summary>
    protected override AbstractIntervalAction CreateRegularStopActionForReel(int index)
    {
        // Always the first reel engine, whatever index is passed in.
        int engineIndex = 0;

        var builder =
            new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    GetRegularSoundModel(),
                    BuildType.Regular)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Per reel: start anticipation, delay 1000 ms only if this reel has
                    // anticipation, stop the reel, clear all substitutions, then stop every
                    // anticipation.
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(1000, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddCustom(new LazyTaskAction(c => _substituteIconsController.ClearAllSubstitutionsAsync(c)))
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop();

        // As in the base, the stop sound fades only outside autospins.
        if (!_stateProvider.IsAutospins)
        {
            builder.AddFadeSlotStopSound();
        }

        return builder.Build();
    }
}
