/*
 * Supplies the auto-spin win-line action. Every GetAction call builds a series holding one
 * AutoSpinLineAction for reel engine 0. That action uses the current response's win lines, engine
 * 0's line model and line renderer, the free-spin config and the win sound.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot348.ActionProviders
{
    public class Slot348AutoSpinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Marks this provider as the AutoSpin variant among the WinLineActionType providers.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.AutoSpin;

        public Slot348AutoSpinLineActionProvider(IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider, IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject, IGameConfig gameConfig,
            IReelSoundModel soundModel)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
        }

        /// <summary>
        /// Reads the response when called, not at construction, so it needs the spin response to be
        /// available first. Index 0 is used throughout, so only engine 0's lines are shown.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            // The series wraps a single action, so its duration is that action's duration.
            return new SeriesAction(
                new AutoSpinLineAction(
                    _multiReelEngine.ReelEngines[0],
                    _responseProvider.Current.WinLines,
                    _slotParams.MultiLineModels[0], _linesRenderObject.MultiLinesRenderObjects[0],
                    _gameConfig.FreeSpinConfig,
                    _soundModel.GetWinSound())
            );
        }
    }
}
