/*
 * Picks the win-line presentation for the current spin response and builds it. GetAction checks,
 * in order, whether the response is a scatter result, whether free spins are running and whether
 * autospins are off, and builds a scatter, autospin or regular variant of the no-win-line actions
 * to match. Every variant receives the response's view reels and win lines, the line model, the
 * reels' line object, a spin config from GetRegularSpinConfig and sounds from the sound model.
 * ActionType ties this provider to the default win-line type.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot349.ActionProviders
{
    public class Slot349RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;

        private readonly IReelEngine _reelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;

        /// <summary>
        /// Identifies this provider as serving WinLineActionType.Default.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Default;

        public Slot349RegularWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel, IReelEngine reelEngine,
            ILineModelProvider lineModelProvider, IReelsLinesObject reelsLinesObject, IGameConfig gameConfig, ISlotStateProvider slotState, IGraphicsSlotParams slotParams)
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

        public AbstractIntervalAction GetAction()
        {
            // Scatter responses are checked before any spin mode, so a scatter result during free
            // spins still gets the scatter animation.
            if (_spinResponseProvider.Current.IsScatter)
            {
                return CreateScatterLineAnimation(_spinResponseProvider.Current, _soundModel);
            }
            
            // Free spins and autospins share the autospin variant. Only a spin that is neither a
            // scatter result, a free spin nor an autospin gets the regular animation with its
            // wild, bonus and scatter icon lists.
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

        private AbstractIntervalAction CreateScatterLineAnimation(SpinResponse response,
            IReelSoundModel soundModel)
        {
            // Passes the win sound, the start-spin sound, the "repeated" mode string and a fixed
            // one-element list as given.
            return new ScatterNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(),
                "repeated", soundModel.GetWinSound(), soundModel.GetStartSpinSound(), new List<int>() { 1 });
        }

        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Icon indexes are collected from the graphics params on every call, so each new
            // action uses the icon sets as they stand at that moment.
            var wilds = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonuses = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatters = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();            
            return new RegularSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject, GetRegularSpinConfig(),
                "repeated", wilds, bonuses, scatters, soundModelFactory.GetWinSound());
        }

        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new AutoSpinNoWinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject,
                GetRegularSpinConfig(), soundModelFactory.GetWinSound(), soundModelFactory.GetWinSound());
        }

        private ISpinConfig GetRegularSpinConfig()
        {
            // Returns FreeSpinConfig whenever IsAutospins is true and RegularSpinConfig otherwise,
            // so a free spin without the autospin flag uses RegularSpinConfig.
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig :_gameConfig.RegularSpinConfig;
        }
    }
}
