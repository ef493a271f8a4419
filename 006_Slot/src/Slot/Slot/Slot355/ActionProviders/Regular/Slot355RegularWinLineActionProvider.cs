/*
 * Chooses the win line animation for a regular spin. GetAction uses the auto-spin animation for
 * free spins, scatter responses and autospins, and Slot355RegularSpinNoWinLineAction with the
 * "repeated" argument for a manual spin. The chosen action is returned only when the response has
 * at least one win line and a positive WinAmount; otherwise an empty action comes back. Both
 * animations play on the reel engine at AnimEngineIndex, using the response's view reels and win
 * lines, the line model and the lines object. The protected virtual members let a subclass replace
 * the selection or either animation.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot355.Animations;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using ReelsEngine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot355.ActionProviders
{

    public class Slot355RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        protected readonly IGameConfig _gameConfig;
        protected readonly ISlotStateProvider _slotState;
        protected readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        protected readonly IReelSoundModel _soundModel;
        protected readonly IGraphicsSlotParams _slotParams;
        protected readonly Slot355ReelEngineHelper _reelEngineHelper;
        protected readonly IMultiReelEngine _reelEngines;
        protected readonly ILineModelProvider _lineModelProvider;
        protected readonly IReelsLinesObject _reelsLinesObject;
        protected readonly ISlot355ParamsConfig _paramsConfig;

        /// <summary>
        /// Marks this provider as serving the Auto win line type.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Auto;

        public Slot355RegularWinLineActionProvider(
          Slot355ReelEngineHelper reelEngineHelper,
          IResponseProvider<SpinResponse> spinResponseProvider,
          IReelSoundModel soundModel,
          IMultiReelEngine reelEngines,
          ILineModelProvider lineModelProvider,
          IReelsLinesObject reelsLinesObject,
          IGameConfig gameConfig,
          ISlotStateProvider slotState,
          IGraphicsSlotParams slotParams,
          ISlot355ParamsConfig paramsConfig)
        {
            _reelEngineHelper = reelEngineHelper;
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _reelEngines = reelEngines;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _paramsConfig = paramsConfig;
        }

        public virtual AbstractIntervalAction GetAction()
        {
            AbstractIntervalAction animationAction;
            // Free spins and scatter responses take the auto-spin animation whatever the autospin
            // state is. Only a non-scatter spin outside free spins looks at IsAutospins.
            if (_slotState.IsFreespins || _spinResponseProvider.Current.IsScatter)
            {
                animationAction = CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }
            else
            {
                animationAction = _slotState.IsAutospins ?
                    CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel) :
                    CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            // A win line and a positive win amount are both required. A response that has lines
            // but a zero WinAmount gets the empty action, even though an animation was already
            // built.
            if (_spinResponseProvider.Current.WinLines.Count > 0 && _spinResponseProvider.Current.WinAmount > 0L)
            {
                return animationAction;
            }
            return new EmptyIntervalAction();
        }

        protected virtual AbstractIntervalAction CreateLineAnimation(
          SpinResponse response,
          IReelSoundModel soundModelFactory)
        {
            // The wild, bonus and scatter icon descriptors from the graphics params are reduced to
            // their icon indexes before being handed to the manual-spin action.
            var symbols = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusSymbols = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterSymbols = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            // Unlike the auto-spin path, this action also receives the engine helper, the three
            // icon index lists and the "repeated" argument.
            var line = new Slot355RegularSpinNoWinLineAction(
                _reelEngineHelper,
                _reelEngines.ReelEngines[_paramsConfig.AnimEngineIndex],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                symbols,
                bonusSymbols,
                scatterSymbols,
                soundModelFactory.GetWinSound(),
                null);

            return line;
        }

        protected virtual AbstractIntervalAction CreateAutoSpinsLineAnimation(
          SpinResponse response,
          IReelSoundModel soundModelFactory)
        {
            // The same win sound is passed for both sound parameters, and no engine helper or icon
            // lists are given.
            return new AutoSpinNoWinLineAction(
                _reelEngines.ReelEngines[_paramsConfig.AnimEngineIndex],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                soundModelFactory.GetWinSound(),
                soundModelFactory.GetWinSound());
        }

        /// <summary>
        /// Returns FreeSpinConfig while autospins are active and RegularSpinConfig otherwise, and
        /// both animation builders take their spin config from here.
        /// </summary>
        protected ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
