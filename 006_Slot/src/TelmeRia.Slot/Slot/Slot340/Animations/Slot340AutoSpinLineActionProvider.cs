/*
 * Builds the win-line animation for an auto spin on the engine that is active when GetAction is
 * called. It takes that engine's reels, line model and line render object by the active index,
 * together with the current response's full view reels and win lines, the free spin config and the
 * reel sound model's win sound.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The auto spins' win lines on the active reel engine (registered with the free spins' sounds): what the end of the
    /// frenzy shows.
    /// </summary>
    public class Slot340AutoSpinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly IGameConfig _gameConfig;

        public WinLineActionType ActionType => WinLineActionType.AutoSpin;

        public Slot340AutoSpinLineActionProvider(
            IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject,
            IGameConfig gameConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _gameConfig = gameConfig;
        }

        public AbstractIntervalAction GetAction()
        {
            var response = _spinResponseProvider.Current;
            // The same index selects the reel engine, the line model and the render object, so all
            // three must be listed in the same engine order.
            var activeEngineIndex = _multiReelEngine.GetActiveEngineIndex();
            // ViewReels and WinLines come from the whole response, not a per-engine sub view.
            return new AutoSpinNoWinLineAction(
                _multiReelEngine.ReelEngines[activeEngineIndex],
                response.ViewReels,
                response.WinLines,
                _slotParams.MultiLineModels[activeEngineIndex],
                _linesRenderObject.MultiLinesRenderObjects[activeEngineIndex],
                _gameConfig.FreeSpinConfig,
                _soundModel.GetWinSound());
        }
    }
}
