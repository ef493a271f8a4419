/*
 * Stops the reels for single re-spins, with one stop sequence per reel engine built via
 * MultiEngineUtils.CreateAllEnginesParallelAction. A reel is not stopped, waited on or
 * landing-animated when IsIconExistsOnPositionSingleRs reports an icon at its position. The wait
 * for the whole slot is skipped when IsLineFullForSingleRs holds for the engine. Before building,
 * GetAction hands the current and previous spin responses to the landing animators.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot409.Action.ReSpins
{
    public class Slot409ReSpinsSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly TelmeRia.Core.Sounds.IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ICondition<int, int> _isIconExistsOnPosition;
        private readonly ICondition<int> _isLineFull;

        public Slot409ReSpinsSlotStopActionProvider(
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            TelmeRia.Core.Sounds.IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder)
        {
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            
            // Both conditions are looked up once by name and kept; their checks run later, inside
            // the builder lambdas.
            _isLineFull = conditionProvider.GetCondition<ICondition<int>>("IsLineFullForSingleRs");
            _isIconExistsOnPosition = conditionProvider.GetCondition<ICondition<int, int>>("IsIconExistsOnPositionSingleRs");
        }

        /// <summary>
        /// The sequence ends by fading the slot stop sound, after the optional wait for the whole
        /// slot.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new TelmeRia.Slot.Actions.SlotStopActionBuilder(
                        _multiReelEngine.ReelEngines[engineIndex], _soundModel, TelmeRia.Slot.Actions.BuildType.Regular)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        // The stop, the wait and the landing animation all use the same position
                        // check. For example, if it holds for engine 1 reel 4, that reel is
                        // neither stopped, waited on nor landing-animated.
                        rb.AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex))
                            .AddWaitReelStopIf(() => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex))
                            .AddLandingAnimationIf(_landingAnimators, () => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex), engineIndex);
                    })
                    .AddWaitSlotStopIf(() => !_isLineFull.IsSatisfied(engineIndex))
                    .AddFadeSlotStopSound().Build();
        }


        public Monosyne.Actions.Interval.AbstractIntervalAction GetAction()
        {
            // Runs on every GetAction call, before the stop actions are built, so the animators
            // have processed the latest Current and Previous responses before any landing step
            // plays.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current,
                _responseProvider.Previous,
                _landingAnimators);

            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines,
                i => GetSlotStopAction(i)
            );
        }
    }
}
