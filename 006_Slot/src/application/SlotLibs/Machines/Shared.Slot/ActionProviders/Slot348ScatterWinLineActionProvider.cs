/*
 * Supplies the scatter win-line action for engine 0 by reusing Slot287ScatterLineAction. Each
 * GetAction call reads the current response and passes its view reels and win lines, engine 0's
 * line model and renderer, and the regular spin config. It also passes the "repeated" mode, the
 * win and start-spin sounds, and the icon indexes of the scatter icons in Params[0].
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot348.ActionProviders
{
    internal class Slot348ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;

        public Slot348ScatterWinLineActionProvider(IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine, IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject, IGameConfig gameConfig, IReelSoundModel soundModel)
        {
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
        }

        /// <summary>
        /// Marks this provider as the Scatter variant among the WinLineActionType providers.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Scatter;

        public AbstractIntervalAction GetAction()
        {
            // View reels and win lines both come from this one snapshot, unlike the regular
            // provider, which may take its reels from a cache.
            var currentResponse = _responseProvider.Current;

            // Select is deferred, so the scatter icon list in Params[0] is read when the action
            // enumerates it, not at this point.
            return new Slot287ScatterLineAction(
                _multiReelEngine.ReelEngines[0],
                currentResponse.ViewReels,
                currentResponse.WinLines, _slotParams.MultiLineModels[0],
                _linesRenderObject.MultiLinesRenderObjects[0],
                _gameConfig.RegularSpinConfig,
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _slotParams.Params[0].ScatterIcons.Select(icon => icon.IconIndex)
            );
        }
    }
}
