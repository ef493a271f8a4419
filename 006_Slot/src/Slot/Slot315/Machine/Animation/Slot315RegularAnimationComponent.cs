/*
 * Builds the regular-spin animations for a multi-engine slot. Win-line animation runs on the
 * engine named by the config's anim id. The Slot315 line action also gets the extended reel
 * engine's line model and the line controller, so lines drawn on one engine can light icons on
 * other engines. Auto-spin lines use the shared auto-spin action, and the spin start runs over
 * every engine in series.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot315.Config;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315RegularAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly Slot315LineAnimationController _controller;
        private readonly Slot315WinLinesAdapter _adapter;
        private readonly Slot315EnginesConfig _config;

        public Slot315RegularAnimationComponent(Slot315LineAnimationController controller, Slot315WinLinesAdapter adapter, Slot315EnginesConfig config)
        {
            _controller = controller;
            _adapter = adapter;
            _config = config;
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The response's win lines go in as the original lines, which are used to find icon
            // positions by line index. The adapter's lines are the ones the base action draws.
            return new Slot315RegularSpinLineAction(
                _controller,
                _reelEngines[_config.AnimEngineId],
                response.ViewReels,
                response.WinLines,
                _adapter.GetAdaptedWinLines(),
                _slotParams.MultiLineModels[_config.AnimEngineId],
                _slotParams.MultiLineModels[_config.ExtendedReelEngineId],
                _linesRenderObjects[_config.AnimEngineId],
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[_config.AnimEngineId]),
                "repeated",
                _multiWildsIndexes[_config.AnimEngineId],
                _multiBonusIndexes[_config.AnimEngineId],
                _multiScattersIndexes[_config.AnimEngineId],
                soundModelFactory.GetWinSound());
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Auto-spin win lines play only on the anim engine, with no icon animation through the
            // controller.
            return new AutoSpinLineAction(_reelEngines[_config.AnimEngineId], response.WinLines, _slotParams.MultiLineModels[_config.AnimEngineId], _linesRenderObjects[_config.AnimEngineId], _gameConfigs[_config.AnimEngineId].FreeSpinConfig, soundModelFactory.GetWinSound());
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // Each engine's spin config comes from the current slot state together with that
            // engine's game config.
            return MultiEngineUtils.CreateAllEnginesSeriesAction(_reelEngines, i => new StartSpinAction(_reelEngines[i], MachineEnvironment.AnticipatorActivator?[i], _gameConfigs[i].AnticipationConfig, _linesRenderObjects[i], GetRegularSoundModel().GetStartSpinSound(), MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])));
        }
    }
}
