/*
 * Supplies the win-line presentation for regular spins and chooses between two actions by whether
 * autospins are running. Outside autospins it builds RegularSpinNoWinLineAction with the
 * "repeated" setting and the icon indexes of the configured wild, bonus and scatter icons. During
 * autospins it builds AutoSpinNoWinLineAction, which receives no icon lists or mode string. Both
 * use the current response's view reels and win lines, the line model, the line renderer, the
 * regular spin config and the win sound.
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
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot256.WinLines
{
    public class Slot256RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly ISlotStateProvider                 _stateProvider;
        private readonly IReelEngine                        _reelEngine;
        private readonly IResponseProvider<SpinResponse>    _responseProvider;
        private readonly ILineModelProvider                 _lineModelProvider;
        private readonly IReelsLinesObject                  _lineRenderer;
        private readonly IGameConfig                        _gameConfig;
        private readonly IGraphicsSlotParams                _slotParams;
        private readonly IReelSoundModel                    _soundModel;

        /// <summary>
        /// This matches the WinLineActionType.Regular value that
        /// Slot256RegularSpinToIdleTransitionController asks its factory for.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Regular;

        public Slot256RegularWinLineActionProvider(ISlotStateProvider stateProvider, IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider, ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, IGraphicsSlotParams slotParams, IReelSoundModel soundModel)
        {
            _stateProvider     = stateProvider;
            _reelEngine        = reelEngine;
            _responseProvider  = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer      = lineRenderer;
            _gameConfig        = gameConfig;
            _slotParams        = slotParams;
            _soundModel        = soundModel;
        }

        public AbstractIntervalAction GetAction()
        {
            SpinResponse response = _responseProvider.Current;
            // The autospin flag is checked on every call. If autospins are turned on or off
            // between spins, the next transition gets the other action.
            if (!_stateProvider.IsAutospins)
            {
                return new RegularSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _lineRenderer,
                                                      _gameConfig.RegularSpinConfig, "repeated",
                                                      _slotParams.WildIcons.ConvertAll(i => i.IconIndex), _slotParams.BonusIcons.ConvertAll(i => i.IconIndex),
                                                      _slotParams.ScatterIcons.ConvertAll(i => i.IconIndex), _soundModel.GetWinSound(), null);
            }

            return new AutoSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _lineRenderer,
                                               _gameConfig.RegularSpinConfig, _soundModel.GetWinSound(), null);
        }
    }
}
