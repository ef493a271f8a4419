/*
 * Starts the reels for double re-spins on the slot side given by doubleReSpinsSlotSideId. The
 * engine indexes for that side come from the switcher config, and each one gets a
 * Slot356RsStartSpinAction; all of them run inside one ParallelInterval. Each start action
 * receives the names of the double re-spin conditions, the engine's anticipation and regular spin
 * configs, and its line render object.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot409.Action.DoubleReSpins
{
    public class Slot409DoubleReSpinsSlotStartActionProvider : ISlotActionProvider<string>
    {
        private readonly int _doubleReSpinsSlotSideId;
        private readonly IConditionProvider _conditionProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotSwitcherEngineConfig _switcherEngineConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        
        /// <summary>
        /// The side id, as a string, is this provider's ActionType, which identifies the side it
        /// serves.
        /// </summary>
        public string ActionType => _doubleReSpinsSlotSideId.ToString();
        
        public Slot409DoubleReSpinsSlotStartActionProvider(
            int doubleReSpinsSlotSideId,
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig multiGameConfig,
            ISlotSwitcherEngineConfig switcherEngineConfig,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _doubleReSpinsSlotSideId = doubleReSpinsSlotSideId;
            _conditionProvider = conditionProvider;
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _switcherEngineConfig = switcherEngineConfig;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        public AbstractIntervalAction GetAction()
        {
            // Only engines mapped to this side are included. ToList runs the Select at once, so
            // every start action is built during GetAction.
            return new ParallelInterval(_switcherEngineConfig.GetModeEngineIndexes(_doubleReSpinsSlotSideId)
                .Select(GetStartSpinAction).ToList());
        }

        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            // These condition names match the ones Slot409DoubleReSpinsSlotStopActionProvider
            // fetches, so the start and stop actions of this mode work from the same two
            // conditions.
            return new Slot356RsStartSpinAction(
                engineIndex,
                "IsLineFullForDoubleRs",
                "IsIconExistsOnPositionDoubleRs",
                _conditionProvider,
                _multiReelEngine.ReelEngines[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig);
        }
    }
}
