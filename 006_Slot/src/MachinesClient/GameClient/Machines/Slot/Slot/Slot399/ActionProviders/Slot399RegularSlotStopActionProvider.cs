/*
 * Replaces how slot 399 stops its reels while fast spin is on. `GetStopReelsAction` builds one
 * stop action for each engine to be stopped and runs them all in parallel, except the
 * middle-position engine when anticipation can run. That engine is left to
 * `GetAnticipationAction`, which stops it separately through the same helper. With fast spin off,
 * both methods defer to the slot 361 base.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot361;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Precog;
using TelmeRia.Slot.Slot.Slot361.ReelEngine;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Actions.Interval;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot399.ActionProviders
{
    public class Slot399RegularSlotStopActionProvider : Slot361RegularSlotStopActionProvider
    {
        
        /// <summary>
        /// Kept alongside the base class's copy so this class can query fast spin itself.
        /// </summary>
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        
        public Slot399RegularSlotStopActionProvider(Slot361PrecogController precogController,
            IStageHolder stageHolder, ISpinStopFooter footer, IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel, IList<ILandingAnimator> landingAnimators,
            ISlotStateProvider slotStateProvider, IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider, Slot361ReelEngineHelper reelEngineHelper,
            IMultiEngineResponseHolder responseHolder, Slot361KnightFrameComponent frameController,
            Slot361CancellationToken spinCancellationToken, IResponseProvider<Slot361MaasSpinModel> maasResponseProvider,
            Slot361EngineOrderBuilder engineOrderBuilder, Slot361WildAnticipationController anticipationController, ISlotFastSpinConditionProvider fastSpinConditionProvider) 
            : base(precogController, stageHolder, footer, multiReelEngine, soundModel, landingAnimators,
                slotStateProvider, responseProvider, conditionProvider, reelEngineHelper, responseHolder, frameController,
                spinCancellationToken, maasResponseProvider, engineOrderBuilder, anticipationController, fastSpinConditionProvider) {
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }
        
        /// <summary>
        /// The middle engine index is looked up again for each entry. When anticipation is
        /// possible, that engine is skipped here so it is not stopped twice.
        /// </summary>
        protected override AbstractIntervalAction GetStopReelsAction(List<int> stopReels)
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                var tasks = new List<AbstractIntervalAction>();
                foreach (int engineIndex in stopReels)
                {
                    // Both tests must hold to skip. If anticipation cannot run, the middle engine
                    // is stopped with the rest.
                    if (_reelEngineHelper.GetEngineIndex(Slot361Constants.MiddlePosition.X, Slot361Constants.MiddlePosition.Y) == engineIndex
                        && _anticipationController.CanRunAnticipation())
                    {
                        continue;
                    }
                    var stopAction = GetStopAbstractIntervalAction(engineIndex);
                    tasks.Add(stopAction);
                }
                // All collected stops start at once instead of in the base sequence.
                return new ParallelInterval(tasks);
            }
            else
            {
                return base.GetStopReelsAction(stopReels);
            }
        }
        
        /// <summary>
        /// Builds the stop for one engine: play the reel stop sound, stop that engine's reel 0 on
        /// the first stop value the response holder gives for the engine, wait for the reel, then
        /// wait for the whole slot. The engine index must be valid for both `ReelEngines` and
        /// `SubViewReels`, or indexing throws.
        /// </summary>
        private AbstractIntervalAction GetStopAbstractIntervalAction(int engineIndex)
        {
            var intervalAction = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    _soundModel, BuildType.SkipForceStop)
                .AddReelStopSound()
                .AddSingleReelStopAction(0, (rb, index) =>
                {
                    // Only element 0 of the engine's sub-view reels is used, since each engine is
                    // stopped as a single reel here.
                    rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][0])
                        .AddWaitReelStop();
                }, BuildType.SkipPredicate | BuildType.SkipForceStop)
                .AddWaitSlotStop()
                .Build();
            
            return intervalAction;
        }

        /// <summary>
        /// Under fast spin this yields either nothing or the middle engine's stop. Together with
        /// `GetStopReelsAction`, that engine is stopped exactly once either way.
        /// </summary>
        protected override AbstractIntervalAction GetAnticipationAction()
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                if (!_anticipationController.CanRunAnticipation())
                {
                    // No anticipation to play, so an empty action stands in and the sequence
                    // continues without it.
                    return new EmptyIntervalAction(0);
                }
                
                var engineIndex = _reelEngineHelper.GetEngineIndex(Slot361Constants.MiddlePosition.X, Slot361Constants.MiddlePosition.Y);
                return GetStopAbstractIntervalAction(engineIndex);
            }
            
            return base.GetAnticipationAction();
        }
    }
}
