/*
 * Supplies the win-line presentation for the Stop to Scatter transition. Each call builds a
 * ScatterNoWinLineAction from the current response's view reels and win lines, the line model and
 * renderer, the regular spin config, the "repeated" setting, both the win sound and the start-spin
 * sound, and the index of each configured scatter icon.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot256.WinLines
{
    public class Slot256ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine                _reelEngine;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly IGameConfig                _gameConfig;
        private readonly ILineModelProvider         _lineModelProvider;
        private readonly IReelsLinesObject          _lineRenderer;
        private readonly IReelSoundModel            _soundModel;
        private readonly IGraphicsSlotParams        _slotParams;

        /// <summary>
        /// This matches the WinLineActionType.Scatter value that Slot256StopToScatterController
        /// asks its factory for.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Scatter;

        public Slot256ScatterWinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, IGameConfig gameConfig, ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IReelSoundModel soundModel, IGraphicsSlotParams slotParams)
        {
            _reelEngine        = reelEngine;
            _responseProvider  = responseProvider;
            _gameConfig        = gameConfig;
            _lineModelProvider = lineModelProvider;
            _lineRenderer      = lineRenderer;
            _soundModel        = soundModel;
            _slotParams        = slotParams;
        }

        public AbstractIntervalAction GetAction()
        {
            SpinResponse response = _responseProvider.Current;
            // No scatter-specific config is used here: the scatter presentation takes its timing
            // from RegularSpinConfig. The scatter icons are converted to their IconIndex values on
            // every call.
            return new ScatterNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _lineRenderer, _gameConfig.RegularSpinConfig,
                                              "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(), _slotParams.ScatterIcons.ToConvertedList(icon => icon.IconIndex));
        }
    }
}
