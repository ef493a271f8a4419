/*
 * Stops the reels for double re-spins on one slot side, with one stop sequence per engine index
 * listed for that side, all inside a ParallelInterval. Two conditions fetched by name decide, per
 * engine and reel, whether a reel is stopped at all and whether to wait for the whole slot to
 * stop. These names match the ones the double re-spin start provider passes to its start action.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot409.Action.DoubleReSpins
{
    public class Slot409DoubleReSpinsSlotStopActionProvider : ISlotActionProvider<string>
    {
        private readonly int _doubleReSpinsSlotSideId;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly TelmeRia.Core.Sounds.IReelSoundModel _soundModel;
        private readonly ISlotSwitcherEngineConfig _switcherEngineConfig;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ICondition<int, int> _isIconExistsOnPosition;
        private readonly ICondition<int> _isLineFull;

        public string ActionType => _doubleReSpinsSlotSideId.ToString();

        public Slot409DoubleReSpinsSlotStopActionProvider(
            int doubleReSpinsSlotSideId,
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            TelmeRia.Core.Sounds.IReelSoundModel soundModel,
            ISlotSwitcherEngineConfig switcherEngineConfig,
            IMultiEngineResponseHolder responseHolder)
        {
            _doubleReSpinsSlotSideId = doubleReSpinsSlotSideId;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _switcherEngineConfig = switcherEngineConfig;
            _responseHolder = responseHolder;
            
            // Both conditions are resolved once here and kept. Their IsSatisfied checks run later,
            // inside the lambdas in GetSlotStopAction.
            _isIconExistsOnPosition = conditionProvider.GetCondition<ICondition<int, int>>("IsIconExistsOnPositionDoubleRs");
            _isLineFull = conditionProvider.GetCondition<ICondition<int>>("IsLineFullForDoubleRs");
        }

        /// <summary>
        /// Per-engine sequence: stop sound, then conditional per-reel stops, then a wait for the
        /// slot to stop, then a fade of the stop sound. The wait is skipped when the line-full
        /// condition holds for this engine.
        /// </summary>
        public AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(
                        _multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Regular)
                    .AddReelStopSound()
                    .AddReelStopAction((rb, reelIndex) =>
                    {
                        // A reel is stopped and waited on only when the condition reports no icon
                        // at that engine and reel. For example, if it is satisfied for engine 0
                        // reel 2, that reel gets neither a stop nor a wait.
                        rb.AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex)).
                            AddWaitReelStopIf(() => !_isIconExistsOnPosition.IsSatisfied(engineIndex, reelIndex));
                    })
                    .AddWaitSlotStopIf(() => !_isLineFull.IsSatisfied(engineIndex))
                    .AddFadeSlotStopSound().Build();
        }

        public AbstractIntervalAction GetAction()
        {
            // The list is built at once by ToList, one stop sequence per engine index of this
            // side.
            return new ParallelInterval(_switcherEngineConfig.GetModeEngineIndexes(_doubleReSpinsSlotSideId)
                .Select(GetSlotStopAction).ToList());
        }
        
    }
}
