/*
 * Supplies the win-line presentation used in free spins. Each GetAction call builds a new
 * FreeSpinNoWinLineAction from the current response's view reels and win lines, the current line
 * model, the line renderer, the free spin config and the win sound.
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
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot256.WinLines
{
    public class Slot256FreeSpinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine                        _reelEngine;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly ILineModelProvider                 _lineModelProvider;
        private readonly IReelsLinesObject                  _lineRenderer;
        private readonly IGameConfig                        _gameConfig;
        private readonly IReelSoundModel                    _soundModel;

        /// <summary>
        /// This matches the WinLineActionType.FreeSpin value that
        /// Slot256StopToFreeSpinTransitionController asks its factory for.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.FreeSpin;

        public Slot256FreeSpinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, IReelSoundModel soundModel)
        {
            _reelEngine       = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer      = lineRenderer;
            _gameConfig        = gameConfig;
            _soundModel        = soundModel;
        }

        public AbstractIntervalAction GetAction()
        {
            SpinResponse response = _responseProvider.Current;
            // The response is read on each call, so the action always shows the spin that is
            // current when the transition is built.
            return new FreeSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _lineRenderer, _gameConfig.FreeSpinConfig,
                                               _soundModel.GetWinSound(), null);
        }
    }
}
