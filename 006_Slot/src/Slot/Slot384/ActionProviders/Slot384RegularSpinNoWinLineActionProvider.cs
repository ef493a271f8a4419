/*
 * Picks the animation to play after a regular spin ends with no winning line, using the current
 * spin response and the slot state. GetAction checks cases in a fixed order. A scatter result or a
 * pending free-spin selection plays the auto-spin line animation followed by a scatter animation.
 * Free spins or a bonus trigger play the auto-spin line animation alone. A manual spin plays the
 * regular line animation, and any other spin falls back to the auto-spin one. Every builder runs
 * on the reel engine for the current free-spin mode and takes its spin config from the autospin
 * flag.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot384.Animations;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot384.ActionProviders
{
    public class Slot384RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _reelEngine;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Slot384IconsConfig _iconsConfig;
        private readonly ISlot384FreeSpinModeProvider _freeSpinModeProvider;

        /// <summary>
        /// These three conditions are looked up once by name when the provider is built, then
        /// re-evaluated on every GetAction call, so they follow the live game state.
        /// </summary>
        private readonly ICondition _isFsSelection;
        private readonly ICondition _isBonusTrigger;
        private readonly ICondition _isFastSpin;

        public WinLineActionType ActionType => WinLineActionType.Regular;

        public Slot384RegularSpinNoWinLineActionProvider(
            IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine reelEngine,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject reelsLinesObject,
            IGameConfig gameConfig,
            ISlotStateProvider slotState,
            IGraphicsSlotParams slotParams,
            Slot384IconsConfig iconsConfig,
            IConditionProvider conditionProvider,
            ISlot384FreeSpinModeProvider freeSpinModeProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _reelEngine = reelEngine;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _iconsConfig = iconsConfig;
            _freeSpinModeProvider = freeSpinModeProvider;
            _isFsSelection = conditionProvider.GetCondition<ICondition>("IsFreeSpinsSelection");
            _isBonusTrigger = conditionProvider.GetCondition<ICondition>("IsBonusGame");
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpins");
        }

        public AbstractIntervalAction GetAction()
        {
            // This branch is checked first, so a scatter or a free-spin selection wins over free
            // spins, bonus and autospins. For example, an autospin that lands a scatter gets the
            // two-step series, not the plain auto-spin animation.
            if (_spinResponseProvider.Current.IsScatter || _isFsSelection.IsSatisfied())
            {
                return new SeriesAction(
                    CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel),
                    CreateScatterAnimation(_spinResponseProvider.Current, _soundModel)
                );
            }

            // During free spins or on a bonus trigger, the line animation is played without the
            // scatter step even if autospins are off.
            if (_slotState.IsFreespins || _isBonusTrigger.IsSatisfied())
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            // Only a manual spin that reached this point gets the regular line animation;
            // everything else falls through to the auto-spin version.
            if (!_slotState.IsAutospins)
            {
                return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
            }
            return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        /// <summary>
        /// Scatter and wild indexes are merged into one list for the scatter animation. Union drops
        /// duplicates, so with scatters [10] and wilds [10, 11] the list is [10, 11].
        /// </summary>
        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot377ScatterNoWinLineAction(
                _reelEngine.ReelEngines[_freeSpinModeProvider.GetCurrentMode()],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                soundModelFactory.GetWinSound(),
                soundModelFactory.GetStartSpinSound(),
                _slotParams.ScatterIcons
                    .Select(icon => icon.IconIndex)
                    .Union(_iconsConfig.WildIcons)
                    .ToList()
            );
        }

        /// <summary>
        /// The regular animation gets wild, bonus and scatter indexes as three separate lists, all
        /// taken from the graphics params rather than the icons config.
        /// </summary>
        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var wildIcons = _slotParams.WildIcons
                .Select(icon => icon.IconIndex)
                .ToList();

            var bonusIcons = _slotParams.BonusIcons
                .Select(icon => icon.IconIndex)
                .ToList();

            var scatterIcons = _slotParams.ScatterIcons
                .Select(icon => icon.IconIndex)
                .ToList();

            return new Slot377RegularSpinNoWinLineAction(
                _reelEngine.ReelEngines[_freeSpinModeProvider.GetCurrentMode()],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                wildIcons,
                bonusIcons,
                scatterIcons,
                GetWinSound(soundModelFactory)
            );
        }

        /// <summary>
        /// In fast spin mode this returns null, so the animations it feeds receive no win sound at
        /// all.
        /// </summary>
        private SoundPlayerNode GetWinSound(IReelSoundModel soundModelFactory)
        {
            return !_isFastSpin.IsSatisfied()
                ? soundModelFactory.GetWinSound()
                : null;
        }

        /// <summary>
        /// The same sound is passed as both the win sound and the free-spin sound. The first
        /// configured scatter icon is given as the id whose icons the auto-spin action skips when
        /// it animates winning icons. This requires ScatterIcons to have at least one entry.
        /// </summary>
        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new Slot384AutoSpinNoWinLineAction(
                _reelEngine.ReelEngines[_freeSpinModeProvider.GetCurrentMode()],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                GetWinSound(soundModelFactory),
                GetWinSound(soundModelFactory),
                _iconsConfig.ScatterIcons[0]
            );
        }

        private ISpinConfig GetRegularSpinConfig()
        {
            // Autospins use the game's FreeSpinConfig; manual spins use RegularSpinConfig.
            return !_slotState.IsAutospins
                ? _gameConfig.RegularSpinConfig
                : _gameConfig.FreeSpinConfig;
        }
    }
}
