/*
 * Chooses the no-win line animation after a regular spin. GetAction checks cases in a fixed order:
 * a scatter response uses the scatter animation. Free spins, a satisfied re-spin start condition,
 * or autospins use the auto-spin animation. Anything else uses the regular line animation with
 * wild, bonus and scatter icon indexes. All three actions get the current response's view reels
 * and win lines, the line model, and a spin config picked by autospin state.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot367.Animations;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot367.ActionProviders
{
    public class Slot367RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IReelEngine _reelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ICondition _isRsStart;

        /// <summary>
        /// Marks this provider as the one serving the NoWin case of WinLineActionType.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.NoWin;

        public Slot367RegularSpinNoWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
            IConditionProvider conditionProvider, IReelSoundModel soundModel, IReelEngine reelEngine,
            ILineModelProvider lineModelProvider, IReelsLinesObject reelsLinesObject, IGameConfig gameConfig,
            ISlotStateProvider slotState, IGraphicsSlotParams slotParams, IReelsLinesObject lineRenderer)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _reelEngine = reelEngine;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _lineRenderer = lineRenderer;
            // The condition is looked up once by name here and then queried on every GetAction
            // call.
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public AbstractIntervalAction GetAction()
        {
            // Scatter is tested first, so a scatter response takes the scatter path even during
            // free spins, re-spins or autospins.
            if (_spinResponseProvider.Current.IsScatter)
            {
                return CreateScatterAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (_slotState.IsFreespins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            // When a re-spin is about to start, the shorter auto-spin animation is used, as in
            // free spins.
            if (_isRsStart.IsSatisfied())
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return _slotState.IsAutospins
                ? CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel)
                : CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new Slot367ScatterNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines,
                _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), "repeated",
                soundModelFactory.GetWinSound(), soundModelFactory.GetStartSpinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
        }

        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Icon lists are rebuilt from the slot params on each call and passed as plain index
            // lists.
            var wilds = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonuses = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatters = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            return new Slot367RegularSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines,
                _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), "repeated", wilds, bonuses,
                scatters, soundModelFactory.GetWinSound());
        }

        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new Slot367AutoSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines,
                _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(),
                soundModelFactory.GetWinSound(), soundModelFactory.GetWinSound());
        }

        private ISpinConfig GetRegularSpinConfig()
        {
            // Free spins that are not autospins still get RegularSpinConfig. Only autospin state
            // switches to FreeSpinConfig.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
