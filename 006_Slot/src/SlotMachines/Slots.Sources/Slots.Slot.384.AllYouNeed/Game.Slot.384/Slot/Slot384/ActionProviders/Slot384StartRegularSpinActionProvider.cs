/*
 * Builds the interval action that starts a regular spin on one reel engine. It picks a game mode
 * from the latest spin response and finds the first switcher configured for that mode. That
 * switcher's first engine index then selects both the reel engine and its lines render object. The
 * built action clears lines and plays a looped start sound in mode 0 only. It then starts each
 * reel with the regular-spin acceleration and speed and waits until the reels are accelerated.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using Monosyne.Actions.Interval;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot384.ActionProviders
{
    internal class Slot384StartRegularSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ISlot384FreeSpinModeProvider _freeSpinModeProvider;
        private readonly IDefaultSwitcherConfig _switcherConfig;
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;

        public Slot384StartRegularSpinActionProvider(
            IMultiReelEngine multiReelEngine,
            IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            ISlot384FreeSpinModeProvider freeSpinModeProvider,
            IDefaultSwitcherConfig switcherConfig,
            IResponseProvider<Slot384MaasSpinModel> responseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _freeSpinModeProvider = freeSpinModeProvider;
            _switcherConfig = switcherConfig;
            _responseProvider = responseProvider;
        }


        public AbstractIntervalAction GetAction()
        {
            // When the response names "spin" as the next route, the base mode is used. Otherwise
            // the current free-spin mode is kept, and that includes the case with no current
            // response, since null compared to "spin" is false.
            var responseMode = _responseProvider.Current?.NextRoute == "spin"
                ? _freeSpinModeProvider.GetBaseMode()
                : _freeSpinModeProvider.GetCurrentMode();

            // First throws InvalidOperationException if no switcher has this mode, and
            // EngineIndexes must hold at least one entry.
            var currentSwitcher = _switcherConfig.SlotSwitchers.First(x => x.GameMode == responseMode);
            var startIndex = currentSwitcher.EngineIndexes[0];

            // The same index picks the engine and the render object, so both collections must be
            // in matching order.
            return new SlotStartActionBuilder(
                    _multiReelEngine.ReelEngines[startIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[startIndex],
                    _gameConfig.RegularSpinConfig,
                    BuildType.Eager)
                .AddClearLines()
                .AddCustomIf(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()),
                    () => responseMode == 0)
                .AddReelsStart((b, i) => b.AddStartSpin(
                            _gameConfig.RegularSpinConfig.AccelerationDuration,
                            _gameConfig.RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated(),
                    BuildType.Eager)
                .Build();
        }
    }
}
