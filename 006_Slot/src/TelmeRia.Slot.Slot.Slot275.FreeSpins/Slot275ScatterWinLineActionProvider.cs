/*
 * Supplies the action for WinLineActionType.Scatter. Each GetAction call builds a new
 * Slot275ScatterLineAction from the current response's view reels and win lines, the current line
 * model and renderer, and the regular spin config. It also passes the win and spin-start sounds
 * and the scatter icon ids from the slot params. Nothing is cached, so every action reflects the
 * response current when it is requested.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public class Slot275ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Marks this provider as the scatter one among providers keyed by WinLineActionType.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Scatter;

        public Slot275ScatterWinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, SlotParamsFacade paramsFacade, IReelSoundModel soundModel)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _paramsFacade = paramsFacade;
            _lineRenderer = lineRenderer;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // Read once so the view reels and win lines come from the same response.
            var response = _responseProvider.Current;

            // The regular spin config is used here, and "repeated" is the animation name passed to
            // the base action.
            return new Slot275ScatterLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _lineRenderer,
                _gameConfig.RegularSpinConfig, "repeated", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(), _paramsFacade.ScatterIconIds);
        }
    }
}
