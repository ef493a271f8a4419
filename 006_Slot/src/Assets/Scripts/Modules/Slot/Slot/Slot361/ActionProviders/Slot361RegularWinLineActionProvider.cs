/*
 * Chooses how win lines are shown after a regular spin, based on the current SpinResponse. Fast
 * spin returns an empty action. Free spins, autospins or a scatter response use the generic
 * AutoSpinNoWinLineAction. Every other spin uses the Slot361 line action, which also receives the
 * wild, bonus and scatter icon indexes and the reel engine helper. Both actions run on the engine
 * at AnimEngine and read view reels and win lines from the same response.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot361.Animations;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot361.ActionProviders
{ 
    public class Slot361RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _reelEngines;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams; 
        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly Slot361ReelEngineHelper _reelEngineHelper;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        /// <summary>
        /// Identifies this provider as the handler for regular win lines.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Regular;

        public Slot361RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine reelEngines,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject reelsLinesObject,
            IGameConfig gameConfig,
            ISlotStateProvider slotState,
            IGraphicsSlotParams slotParams,
            Slot361ParamsConfig paramsConfig,
            Slot361ReelEngineHelper reelEngineHelper,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _reelEngines = reelEngines;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _paramsConfig = paramsConfig;
            _reelEngineHelper = reelEngineHelper;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }
        
        public AbstractIntervalAction GetAction()
        {
            // Fast spin is checked first, so it overrides the free-spin, autospin and scatter
            // cases.
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return new EmptyIntervalAction();
            }
            
            // Any one of the three conditions selects the autospin presentation. A plain manual
            // spin is the only case that reaches the Slot361-specific action.
            if (_slotState.IsFreespins || _spinResponseProvider.Current.IsScatter ||
                _slotState.IsAutospins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }
            return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
        }
        
        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Icon descriptors are reduced to their IconIndex values, and these lists are rebuilt
            // on every call.
            var wildIcons = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusIcons = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIcons = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            
            // The Slot361 action additionally gets the reel engine helper and the three icon-index
            // lists.
            return new Slot361RegularSpinNoWinLineAction(      
                _reelEngines.ReelEngines[_paramsConfig.AnimEngine],
                response.ViewReels, 
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                wildIcons,
                bonusIcons,
                scatterIcons,
                soundModelFactory.GetWinSound(),
                _reelEngineHelper);
        }
        
        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The autospin variant gets only the reels, lines, spin config and win sound, with no
            // icon lists or helper.
            return new AutoSpinNoWinLineAction(_reelEngines.ReelEngines[_paramsConfig.AnimEngine],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                soundModelFactory.GetWinSound());
        }
        
        private ISpinConfig GetRegularSpinConfig()
        {
            // Only the autospin flag switches to FreeSpinConfig. For example, IsFreespins true
            // with IsAutospins false takes the autospin branch but still uses RegularSpinConfig.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
