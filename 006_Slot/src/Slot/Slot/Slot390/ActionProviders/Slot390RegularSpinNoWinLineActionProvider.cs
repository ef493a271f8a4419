/*
 * Chooses the win-line animation for a spin, always drawn on the first active reel engine. Scatter
 * or mini-game spins play the auto-spin line animation followed by the scatter animation. Free
 * spins, respin start and autospins play the auto-spin line animation alone. Only a plain manual
 * spin gets the regular line animation, with wild, bonus and scatter icon lists.
 * GetFastWinLineAction offers a shorter auto-spin animation followed by line clearing to other
 * providers through ISlot390WinLineCustomProvider.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public class Slot390RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType>, ISlot390WinLineCustomProvider
    {
        /// <summary>
        /// Length given to the auto-spin line animation chosen by GetAction; the shorter value
        /// below is used only by GetFastWinLineAction.
        /// </summary>
        private const int WinAnimationDuration = 3000;
        private const int ShortWinAnimationDuration = 1000;

        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly TelmeRia.Core.ReelsSceneObjects.IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly ICondition _miniGameCondition;
        private readonly ICondition _isRsStart;

        /// <summary>
        /// Tells callers that this provider works line by line, with the EachLine action type.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.EachLine;


        public Slot390RegularSpinNoWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            ILineModelProvider lineModelProvider,
            TelmeRia.Core.ReelsSceneObjects.IReelsLinesObject reelsLinesObject,
            IGameConfig gameConfig,
            ISlotStateProvider slotState,
            IGraphicsSlotParams slotParams,
            Slot390IconsConfig iconsConfig,
            IConditionProvider conditionProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _iconsConfig = iconsConfig;

            // Both conditions are resolved once in the constructor and reused on every GetAction
            // call; the respin-start key is a literal string.
            _miniGameCondition = conditionProvider.GetCondition<ICondition>(Slot390Constants.IsMiniGame);
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public AbstractIntervalAction GetAction()
        {
            // Checked first, so a scatter or mini-game spin gets the scatter animation even during
            // free spins, respin start or autospins.
            if (_spinResponseProvider.Current.IsScatter || _miniGameCondition.IsSatisfied())
            {
                return new SeriesAction(
                    CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel),
                    CreateScatterAnimation(_spinResponseProvider.Current, _soundModel)
                );
            }

            // This branch and the respin-start one return the same action as the final fallback;
            // their only effect is to take priority over the manual-spin branch.
            if (_slotState.IsFreespins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (_isRsStart.IsSatisfied())
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            // Reached only outside scatter, mini-game, free spins and respin start. In that case a
            // manual spin gets the regular line animation with icon highlighting.
            if (!_slotState.IsAutospins)
            {
                return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        public AbstractIntervalAction GetFastWinLineAction()
        {
            // FirstOrDefault gives null when no engine is active, and that value goes straight
            // into the action.
            ReelEngine engine = _multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active);
            return new SeriesAction(
                new Slot377AutoSpinNoWinLineAction(engine, _spinResponseProvider.Current.ViewReels, _spinResponseProvider.Current.WinLines,
                    _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(), _soundModel.GetWinSound(), _soundModel.GetWinSound(), _iconsConfig.FreeSpinIcons[0], ShortWinAnimationDuration),
                new ClearLinesAction(_reelsLinesObject));
        }

        /// <summary>
        /// Scatter icon indices come from the graphics params, not from the icons config. The
        /// "repeated" string is passed as given.
        /// </summary>
        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot377ScatterNoWinLineAction(_multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active),
                response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(),
                "repeated", soundModelFactory.GetWinSound(), soundModelFactory.GetStartSpinSound(), _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
        }

        /// <summary>
        /// The wild, bonus and scatter index lists are rebuilt from the graphics params on every
        /// call. The last constructor argument is null.
        /// </summary>
        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var wildIndexes = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusIndexes = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIndexes = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            return new Slot377RegularSpinNoWinLineAction(_multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active), response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(),
                "repeated", wildIndexes, bonusIndexes, scatterIndexes, soundModelFactory.GetWinSound(), null);
        }

        /// <summary>
        /// The win sound fills both sound slots, and FreeSpinIcons[0] is read, so the icons config
        /// must hold at least one free spin icon.
        /// </summary>
        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot377AutoSpinNoWinLineAction(_multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active), response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject,
                GetRegularSpinConfig(),
                soundModelFactory.GetWinSound(), soundModelFactory.GetWinSound(), _iconsConfig.FreeSpinIcons[0], WinAnimationDuration);
        }

        private ISpinConfig GetRegularSpinConfig()
        {
            // Picks the config on autospin state alone: an autospin in the base game animates with
            // FreeSpinConfig timings, and a manual spin uses RegularSpinConfig.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
