/*
 * Builds the base game's reel stop sequence, one per reel engine, and combines them through
 * MultiEngineUtils.CreateAllEnginesParallelAction. A SlotStopActionBuilder makes each engine's
 * sequence, using that engine's target symbols from the shared response holder. With the fast-spin
 * feature on, the sequence has only stop sounds, plain reel stops and a final wait. Otherwise it
 * first shows the precog effect, then wraps every reel stop in anticipation, an optional pause and
 * landing animations.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot409.Features.Precog;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot409.Action.BaseGame
{
    public class Slot409RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Pause added before stopping a reel that has anticipation; passed unchanged to
        /// AddDelayIf.
        /// </summary>
        private const int AnticipatorAnimDelay = 2000;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly TelmeRia.Core.Sounds.IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly TelmeRia.Shared.Slot.Anticipation.IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot409PrecogController _precogController;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot409RegularStopActionProvider(
            IMultiReelEngine multiReelEngine,
            TelmeRia.Core.Sounds.IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder,
            TelmeRia.Shared.Slot.Anticipation.IAnticipationProvider anticipationProvider,
            IStageHolder stageHolder,
            IList<TelmeRia.Slot.Components.LandingAnimator.ILandingAnimator> landingAnimators,
            Slot409PrecogController precogController,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _landingAnimators = landingAnimators;
            _precogController = precogController;
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        /// <summary>
        /// The fast-spin flag is read when this method runs, so a sequence that is already built
        /// keeps its branch. Both branches index SubViewReels by engineIndex and then by reelIndex,
        /// so the response must hold a reel array for every engine and reel the builder visits.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return (_fastSpinDataProvider.IsFastSpinFeatureEnabled
                    ? new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                        BuildType.Freespin)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) => { rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex]); })
                    .AddWaitSlotStop()
                    : new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Regular)
                        .AddCustom(_precogController.GetShowAction())
                        .AddReelStopSound()
                        .AddReelStopAction(
                            (rb, reelIndex) =>
                            {
                                // Per-reel order is: start anticipation (tied to the cancellation
                                // token of the stage current when this callback runs), pause only
                                // if this reel has anticipation, stop on the response symbols,
                                // play this engine's landing animations, then stop all
                                // anticipations. For example, if only reel 3 reports anticipation,
                                // only reel 3 gets the AnticipatorAnimDelay pause.
                                rb.AddStartAnticipation(_anticipationProvider,
                                        _stageHolder.CurrentStage.StageCancellationToken)
                                    .AddDelayIf(AnticipatorAnimDelay, () => _anticipationProvider.HasAnticipation(reelIndex))
                                    .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                                    .AddLandingAnimation(_landingAnimators, engineIndex)
                                    .AddStopAllAnticipations();
                            })
                        .AddWaitSlotStop())
                .Build();
        }

        /// <summary>
        /// Hands GetSlotStopAction to CreateAllEnginesParallelAction as the factory, keyed by
        /// engine index.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i =>
                GetSlotStopAction(i)
            );
        }
    }
}
