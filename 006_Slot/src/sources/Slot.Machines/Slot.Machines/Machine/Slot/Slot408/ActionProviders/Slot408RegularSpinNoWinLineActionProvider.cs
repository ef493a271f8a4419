/*
 * Chooses the no-win line animation played after a Slot408 spin, based on the current spin
 * response and the slot state. Each GetAction call reads the current response and the engine anew.
 * It builds the icon lists to pass from the graphics slot params and the icons config, then hands
 * them, with the line model, reels lines object and a spin config, to one of the Slot377 or
 * Slot408 line actions. Scatter results get a two-step sequence, free spins and auto spins share
 * the auto spin animation, and other spins get the regular one.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using TelmeRia.Slot.Slot.Slot408.Providers;
using TelmeRia.Slot.Slot.Slot408.WinLines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot408.ActionProviders
{
    public class Slot408RegularSpinNoWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlot408EngineProvider _engineProvider;

        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly Slot408NudgeController _nudgeController;
        private readonly ISlot408NudgeDataProvider _nudgeDataProvider;

        public WinLineActionType ActionType { get; }

        public Slot408RegularSpinNoWinLineActionProvider(IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject reelsLinesObject,
            IGameConfig gameConfig,
            ISlotStateProvider slotState,
            IGraphicsSlotParams slotParams,
            Slot408IconsConfig iconsConfig,
            Slot408NudgeController nudgeController,
            ISlot408NudgeDataProvider nudgeDataProvider,
            ISlot408EngineProvider engineProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotParams = slotParams;
            _iconsConfig = iconsConfig;
            _nudgeController = nudgeController;
            _nudgeDataProvider = nudgeDataProvider;
            _engineProvider = engineProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // The scatter check comes first. A scatter result therefore plays the auto spin line
            // animation followed by the scatter animation, even during free spins or auto spins.
            if (_spinResponseProvider.Current.IsScatter)
            {
                return new SeriesAction(new[]
                {
                    CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel),
                    CreateScatterAnimation(_spinResponseProvider.Current, _soundModel)
                });
            }

            // Free spins and auto spins map to the same auto spin animation. The action itself
            // receives IsFreespins to tell them apart.
            if (_slotState.IsFreespins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            if (_slotState.IsAutospins)
            {
                return CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel);
            }

            return CreateLineAnimation(_spinResponseProvider.Current, _soundModel);
        }

        /// <summary>
        /// The icon list is the scatter icon indices plus the wild icons from the icons config.
        /// Union drops duplicates, so scatters 10, 11 and wilds 11, 12 give 10, 11, 12.
        /// </summary>
        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot377ScatterNoWinLineAction(_engineProvider.GetEngine(), response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject,
                GetRegularSpinConfig(), "repeated", soundModelFactory.GetWinSound(), soundModelFactory.GetStartSpinSound(),
                _slotParams.ScatterIcons
                    .Select(icon => icon.IconIndex)
                    .Union(_iconsConfig.WildIcons)
                    .ToList());
        }

        /// <summary>
        /// Wild, bonus and scatter icons all come from the graphics slot params as icon indices.
        /// The scatter animation differs: it takes its wild icons from the icons config.
        /// </summary>
        private AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var jokers = _slotParams.WildIcons
                .Select(icon => icon.IconIndex)
                .ToList();
            var bonusIcons = _slotParams.BonusIcons
                .Select(icon => icon.IconIndex)
                .ToList();
            var scatterIcons = _slotParams.ScatterIcons
                .Select(icon => icon.IconIndex)
                .ToList();
            return new Slot377RegularSpinNoWinLineAction(_engineProvider.GetEngine(), response.ViewReels, response.WinLines, _lineModelProvider.LineModel, _reelsLinesObject,
                GetRegularSpinConfig(), "repeated", jokers, bonusIcons,
                scatterIcons, GetWinSound(soundModelFactory));
        }

        private static Monosyne.Scene.V3.SoundPlayerNode GetWinSound(IReelSoundModel soundModelFactory)
        {
            return soundModelFactory.GetWinSound();
        }

        /// <summary>
        /// Indexes the first wild and first scatter icon of the icons config, so both lists must
        /// hold at least one entry or this throws. The mystery reels are read from the nudge data
        /// provider at the moment the action is built.
        /// </summary>
        private AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot408AutoSpinNoWinLineAction(_nudgeController, _engineProvider.GetEngine(), response.ViewReels, response.WinLines, _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(), GetWinSound(soundModelFactory), GetWinSound(soundModelFactory), _iconsConfig.WildIcons[0], _slotState.IsFreespins, _nudgeDataProvider.GetMysteryReels(), _iconsConfig.ScatterIcons[0]);
        }

        /// <summary>
        /// Returns the free spin config whenever auto spins are running and the regular spin config
        /// otherwise. During auto spins, every animation built here therefore receives the free
        /// spin config.
        /// </summary>
        private ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }
}
