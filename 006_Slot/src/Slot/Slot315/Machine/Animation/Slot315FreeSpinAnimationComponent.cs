/*
 * Builds the free-spin animations for a multi-engine slot. Win lines play on the single engine
 * chosen by the config and are then cleared. The spin-start animation runs over every engine in
 * series with the free-spin start sound.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot315.Config;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315FreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly Slot315EnginesConfig _config;

        public Slot315FreeSpinAnimationComponent(Slot315EnginesConfig config)
        {
            _config = config;
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            var freeSpinAction =
                new FreeSpinLineAction(_reelEngines[_config.AnimEngineId], response.WinLines, _slotParams.MultiLineModels[_config.AnimEngineId], _linesRenderObjects[_config.AnimEngineId], _gameConfigs[_config.AnimEngineId].FreeSpinConfig, GetRegularSoundModel().GetWinSound());
            // Clearing comes after the line action in the sequence, so the drawn lines are removed
            // only once the whole free-spin line animation has finished.
            var clearAction = new ClearLinesAction(_linesRenderObjects[_config.AnimEngineId]);

            return new SequenceInterval(freeSpinAction, clearAction);
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            // Each engine index i picks its own engine, anticipator, anticipation config and line
            // renderer. The anticipator is null for every engine when no activator is set.
            return MultiEngineUtils.CreateAllEnginesSeriesAction(_reelEngines, i => new StartSpinAction(_reelEngines[i], MachineEnvironment.AnticipatorActivator?[i], _gameConfigs[i].AnticipationConfig, _linesRenderObjects[i], MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(), _gameConfigs[i].FreeSpinConfig));
        }
    }
}
