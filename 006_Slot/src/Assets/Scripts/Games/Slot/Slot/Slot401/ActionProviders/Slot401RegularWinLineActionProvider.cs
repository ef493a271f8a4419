/*
 * Chooses and builds the win-line presentation for the current spin result. GetAction reads the
 * spin response and slot state, then hands the choice to one of two builders. Scatter wins, free
 * spins, respins and autospins get the auto-spin variant, which also carries a bear win sound, the
 * first scatter icon and the tall wild symbol. Manual regular spins get the repeating line
 * animation with wild and scatter icon indexes. Both variants use engine 0, its line render
 * object, the response's view reels and win lines, and the spin config chosen by
 * GetRegularSpinConfig.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.WinLines;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    public class Slot401RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        public WinLineActionType ActionType => WinLineActionType.Regular;

        /// <summary>
        /// Id of the control node in the sound scene whose sound becomes the bear win sound of the
        /// auto-spin line action.
        /// </summary>
        private const string BearWinSoundId = "icon_32_sound";

        private readonly IMultiReelEngine _reelEngines;
        private readonly ISlotStateProvider _slotState;
        private readonly IMultiEngineReelsLinesObject _reelsLinesObject;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly IReelSoundModel _soundModel;
        private readonly IGameConfig _gameConfig;
        private readonly Slot401IconsConfig _iconsConfig;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        /// <summary>
        /// Lazy, so the sound scene is searched only when an auto-spin line action is first built;
        /// the found sound is then reused for later spins.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _bearSound;

        public Slot401RegularWinLineActionProvider(ISlotStateProvider slotState,
            Slot401IconsConfig iconsConfig,
            IMultiReelEngine reelEngines,
            IMultiEngineReelsLinesObject reelsLinesObject,
            IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            ILineModelProvider lineModelProvider,
            IGraphicsSlotParams slotParams,
            IGameConfig gameConfig,
            ISlotSceneProvider slotSceneProvider)
        {
            _slotState = slotState;
            _iconsConfig = iconsConfig;
            _reelEngines = reelEngines;
            _reelsLinesObject = reelsLinesObject;
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _lineModelProvider = lineModelProvider;
            _slotParams = slotParams;
            _gameConfig = gameConfig;
            // SoundScene is cast to AbstractNode so FindById can locate the control node, and its
            // sound is then extracted.
            _bearSound = new Lazy<SoundPlayerNode>(() =>
                ((AbstractNode) slotSceneProvider.SoundScene).FindById<ControlNode>(BearWinSoundId)
                .ExtractSound());
        }

        /// <summary>
        /// Checks run in order, so special rounds take precedence over the autospin flag. For
        /// example, a scatter result in manual play still gets the auto-spin animation. A plain
        /// manual spin gets the repeating line animation, and a plain autospin falls through to the
        /// auto-spin animation.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            if (_spinResponseProvider.Current.IsScatter ||
                _slotState.IsFreespins ||
                _spinResponseProvider.Current.ReSpinCount > 0)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (!_slotState.IsAutospins)
            {
                return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Only the icon indexes are passed on. An empty list fills the slot between the wild
            // and scatter lists.
            var wildIcons = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIcons = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            return new Slot377RegularSpinNoWinLineAction(_reelEngines.ReelEngines[0],
                response.ViewReels, response.WinLines, _lineModelProvider.LineModel,
                _reelsLinesObject.MultiLinesRenderObjects[0], GetRegularSpinConfig(),
                "repeated", wildIcons, new List<int>(), scatterIcons, GetWinSound(soundModelFactory), null);
        }

        private SoundPlayerNode GetWinSound(IReelSoundModel soundModelFactory)
        {
            return soundModelFactory.GetWinSound();
        }

        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The same win sound from the sound model is passed in both sound positions. The first
            // entry of ScatterIcons and TallWildSymbol come from the Slot401 icons config, not the
            // graphics params.
            return new Slot401AutoSpinNoWinLineAction(_reelEngines.ReelEngines[0], response.ViewReels,
                response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject.MultiLinesRenderObjects[0],
                GetRegularSpinConfig(), GetWinSound(soundModelFactory), GetWinSound(soundModelFactory), GetBearWinSound(), 
                _iconsConfig.ScatterIcons[0], _iconsConfig.TallWildSymbol);
        }

        private SoundPlayerNode GetBearWinSound()
        {
            return _bearSound.Value;
        }

        /// <summary>
        /// Switches on the autospin flag alone: FreeSpinConfig while autospins run,
        /// RegularSpinConfig otherwise, whatever the free-spin state.
        /// </summary>
        private ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
