/*
 * Builds the start-spin action for regular single re-spins. It makes one Slot356RsStartSpinAction
 * for each reel engine and combines them through CreateAllEnginesParallelAction. It mirrors the
 * double re-spin start provider, except that it covers every engine rather than one side, and it
 * passes the SingleRs condition names.
 */
namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Regular
{
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine;
    using ReelsEngine;

    internal class Slot356StartReSpinActionProvider : ISlotActionProvider
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;

        public Slot356StartReSpinActionProvider(
            IConditionProvider conditionProvider,
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig multiGameConfig,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _conditionProvider = conditionProvider;
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            // All per-engine arguments use the same engineIndex, so the reel engine, anticipation
            // config, render object and regular spin config come from one engine. The two names
            // must match the ones the regular stop provider resolves, or the start and stop
            // actions would consult different conditions.
            return new Slot356RsStartSpinAction(engineIndex, 
                "IsLineFullForSingleRs",
                "IsIconExistsOnPositionSingleRs", 
                _conditionProvider, 
                _multiReelEngine.ReelEngines[engineIndex],
                null,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig, 
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                null, 
                _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig);
        }

        public AbstractIntervalAction GetAction() =>
            _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(i => GetStartSpinAction(i));
    }
}
