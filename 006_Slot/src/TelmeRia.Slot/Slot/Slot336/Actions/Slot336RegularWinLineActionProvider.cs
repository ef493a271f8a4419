/*
 * Builds the win-line animation shown after a spin. GetAction reads the current spin response and
 * chooses by the autospin flag. Outside autospins it builds a RegularSpinLineAction, which also
 * receives the view reels and the wild, bonus and scatter icon indexes. In autospins it builds an
 * AutoSpinLineAction driven by the free-spin config. Both receive the win lines, the line model,
 * the lines object and the win sound from the sound model.
 */
using System.Linq;
using ApiCommunication;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot336.Actions
{
    public class Slot336RegularWinLineActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IReelEngine _reelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot336RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider, IReelSoundModel soundModel, IReelEngine reelEngine, ILineModelProvider lineModelProvider, IReelsLinesObject reelsLinesObject, IGameConfig gameConfig, ISlotStateProvider slotState, IGraphicsSlotParams slotParams)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _reelEngine = reelEngine;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
        }

        /// <summary>
        /// The autospin flag is read each time GetAction is called, so the choice follows the slot
        /// state at that moment rather than at construction.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            if (!_slotState.IsAutospins)
            {
                return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Icon indexes are projected from the graphics params on each call rather than cached
            // in the constructor.
            var wildIcons = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusIcons = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIcons = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();

            return new RegularSpinLineAction(_reelEngine, response.ViewReels, response.WinLines,
                _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), "repeated", wildIcons, bonusIcons, scatterIcons, soundModelFactory.GetWinSound());
        }

        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The autospin path always uses FreeSpinConfig and passes neither view reels nor icon
            // lists.
            return new AutoSpinLineAction(_reelEngine, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, _gameConfig.FreeSpinConfig,
                soundModelFactory.GetWinSound());
        }

        /// <summary>
        /// This is reached only through CreateLineAnimation, which GetAction calls when autospins
        /// are off, so on that path it returns RegularSpinConfig.
        /// </summary>
        private ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins
                ? _gameConfig.FreeSpinConfig
                : _gameConfig.RegularSpinConfig;
        }
    }
}
