/*
 * Chooses which win-line animation plays after a spin, based on the current spin response and the
 * slot state. GetAction picks a scatter, regular or auto-spin line action. Each builder passes the
 * response's win lines, the line model, the lines object and icon index lists from the slot params
 * into that action. GetRegularSpinConfig supplies the timing config to all three.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot354.WinLines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot354.ActionProviders
{
    public class Slot354RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IReelEngine _reelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;

        public WinLineActionType ActionType => WinLineActionType.Line;

        public Slot354RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider, 
                IReelSoundModel soundModel,
                IReelEngine reelEngine,
                ILineModelProvider lineModelProvider,
                IReelsLinesObject reelsLinesObject, 
                IGameConfig gameConfig,
                ISlotStateProvider slotState,
                IGraphicsSlotParams slotParams)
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
        /// The order sets precedence: a scatter response wins over everything, free spins then
        /// force the auto-spin animation, and only a spin outside autospins gets the full line
        /// animation. For example, IsFreespins true with IsAutospins false still gives
        /// AutoSpinLineAction.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            if (_spinResponseProvider.Current.IsScatter)
            {
                return CreateScatterAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (_slotState.IsFreespins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (!_slotState.IsAutospins)
            {
                return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        /// <summary>
        /// Scatter wins play in the repeated mode with both the win sound and the start-spin sound,
        /// and only scatter icon indexes are passed in.
        /// </summary>
        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot354ScatterNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), "repeated", soundModelFactory.GetWinSound(), soundModelFactory.GetStartSpinSound(), _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
        }

        /// <summary>
        /// Icon descriptors are reduced to index lists so the action receives wild, bonus and
        /// scatter cells as separate sets.
        /// </summary>
        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var wildIcons = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusIcons = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIcons = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            return new RegularSpinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), "repeated", wildIcons, bonusIcons, scatterIcons, soundModelFactory.GetWinSound());
        }

        /// <summary>
        /// Unlike the other two actions, this one gets no view reels and no icon lists, only the
        /// win lines and the line model.
        /// </summary>
        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new AutoSpinLineAction(_reelEngine, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), soundModelFactory.GetWinSound());
        }

        /// <summary>
        /// Despite the name, this returns FreeSpinConfig whenever autospins are on. Free spins
        /// without autospins still use RegularSpinConfig.
        /// </summary>
        private ISpinConfig GetRegularSpinConfig()
        {
            return !_slotState.IsAutospins ? _gameConfig.RegularSpinConfig : _gameConfig.FreeSpinConfig;
        }
    }
}
