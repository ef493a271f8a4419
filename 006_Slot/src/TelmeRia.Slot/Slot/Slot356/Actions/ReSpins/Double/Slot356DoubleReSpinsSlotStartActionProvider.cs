/*
 * Builds the start-spin action for one side of the double re-spins mode. GetAction asks the
 * switcher config for the engine indexes of the side id this provider was built with. It makes one
 * Slot356RsStartSpinAction for each of those indexes and wraps them together in one
 * ParallelInterval. The side id as a string is also the ActionType, which the controller matches
 * on when it starts a single side.
 */
namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double
{
   using System.Linq;
   using TelmeRia.Core.Conditions;
   using TelmeRia.Core.ReelsSceneObjects;
   using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
   using TelmeRia.Shared.Slot.MultiEngine;
   using TelmeRia.Slot.Actions;
   using TelmeRia.Slot.Slot.Slot356.Configs;
   using Monosyne.Actions;
   using Monosyne.Actions.Interval;
   using ReelsEngine;

    internal class Slot356DoubleReSpinsSlotStartActionProvider : ISlotActionProvider<string>
    {
        /// <summary>
        /// Set once at construction. It selects the engine indexes from the switcher config and,
        /// turned to a string, forms ActionType: a side id of 2 gives "2".
        /// </summary>
        private readonly int _doubleReSpinsSlotSideId;
        private readonly IConditionProvider _conditionProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly Slot356SlotSwitcherConfig _switcherEngineConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public string ActionType => _doubleReSpinsSlotSideId.ToString();

        public Slot356DoubleReSpinsSlotStartActionProvider(
            int doubleReSpinsSlotSideId,
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig multiGameConfig,
            Slot356SlotSwitcherConfig switcherEngineConfig,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _doubleReSpinsSlotSideId = doubleReSpinsSlotSideId;
            _conditionProvider = conditionProvider;
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            _switcherEngineConfig = switcherEngineConfig;
        }

        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            // Every per-engine argument uses the same engineIndex, so the reel engine,
            // anticipation config, line render object and regular spin config all belong to one
            // engine. The two condition names are the double re-spin names that the stop provider
            // resolves, so start and stop consult the same conditions.
            return new Slot356RsStartSpinAction(
                engineIndex,
                isLineFull: "IsLineFullForDoubleRs",
                isIconExistsOnPositionConditionName: "IsIconExistsOnPositionDoubleRs",
                _conditionProvider,
                _multiReelEngine.ReelEngines[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig);
        }

        public AbstractIntervalAction GetAction() =>
            new ParallelInterval(
                _switcherEngineConfig
                    .GetModeEngineIndexes(_doubleReSpinsSlotSideId)
                    .Select(GetStartSpinAction)
                    .ToList());
    }
}
