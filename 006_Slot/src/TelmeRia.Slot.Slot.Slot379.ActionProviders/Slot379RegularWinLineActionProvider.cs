/*
 * Chooses the win presentation for a spin on top of the Slot355 base provider. GetAction picks a
 * line animation by slot state and, for scatter spins, adds a scatter animation after it. The
 * result is returned only when the response has a line win with a positive amount or is a scatter;
 * otherwise GetAction returns a zero-length empty action. The overridden creators build Slot379
 * line actions on the animation engine, while the scatter creator uses the first active engine.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot355.ActionProviders;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot379.ActionProviders.WinLines;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders
{
    public class Slot379RegularWinLineActionProvider : Slot355RegularWinLineActionProvider
    {
        /// <summary>
        /// Stored here alongside what the base constructor receives, for use by the overrides
        /// below.
        /// </summary>
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly ISlot355ParamsConfig _paramsConfig;

        public Slot379RegularWinLineActionProvider(
            Slot355ReelEngineHelper reelEngineHelper,
            ISlot355ParamsConfig paramsConfig,
            IResponseProvider<SpinResponse> spinResponseProvider, IReelSoundModel soundModel,
            IMultiReelEngine reelEngines, ILineModelProvider lineModelProvider,
            IReelsLinesObject reelsLinesObject, IGameConfig gameConfig,
            ISlotStateProvider slotState, IGraphicsSlotParams slotParams
            ) : base(reelEngineHelper, spinResponseProvider, soundModel,
            reelEngines, lineModelProvider, reelsLinesObject, gameConfig, slotState, slotParams, paramsConfig)
        {
            _reelEngineHelper = reelEngineHelper;
            _paramsConfig = paramsConfig;
        }

        public override AbstractIntervalAction GetAction()
        {
            // Checks run in order: scatter, then free spins, then autospins. Free spins and
            // autospins both get the auto-spin animation, and only manual non-scatter spins get
            // CreateLineAnimation. A scatter spin plays the auto-spin line animation followed by
            // the scatter animation.
            var winEffect = _spinResponseProvider.Current.IsScatter
                ? (AbstractIntervalAction)new SeriesAction(CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel),
                  CreateScatterAnimation(_spinResponseProvider.Current, _soundModel))
                : _slotState.IsFreespins
                ? CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel)
                : _slotState.IsAutospins
                ? CreateAutoSpinsLineAnimation(_spinResponseProvider.Current, _soundModel)
                : CreateLineAnimation(_spinResponseProvider.Current, _soundModel);

            // A line win needs at least one win line and a win amount above zero; a scatter spin
            // counts on its own. winEffect is built before this check, so its constructors run
            // even when the empty action is returned.
            var hasWinEffect = (_spinResponseProvider.Current.WinLines.Count > 0 && _spinResponseProvider.Current.WinAmount > 0) ||
                            _spinResponseProvider.Current.IsScatter;

            return hasWinEffect ? winEffect : new EmptyIntervalAction(0f);
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Runs on the animation engine with the regular spin config and the win sound; the
            // last argument is null.
            return new Slot379AutoSpinNoWinLineAction(
                _reelEngineHelper,
                _reelEngines.ReelEngines[_paramsConfig.AnimEngineIndex],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                soundModelFactory.GetWinSound(),
                null
                );
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Icon index lists for wilds, bonuses and scatters, taken from the graphics params, go
            // to the regular-spin action together with "repeated".
            var wildIds = _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
            var bonusIds = _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList();
            var scatterIds = _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList();
            return new Slot379RegularSpinNoWinLineAction(
                _reelEngineHelper,
                _reelEngines.ReelEngines[_paramsConfig.AnimEngineIndex],
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                wildIds,
                bonusIds,
                scatterIds,
                soundModelFactory.GetWinSound(),
                null);
        }

        private AbstractIntervalAction CreateScatterAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // First engine whose Active flag is set. FirstOrDefault gives null when none is
            // active, and that null is passed on.
            var scatterEngine = _reelEngines.ReelEngines.FirstOrDefault(r => r.Active);
            
            // Receives both the win sound and the start-spin sound, plus the scatter icon indexes.
            return new Slot379ScatterNoWinLineAction(
                _reelEngineHelper,
                _paramsConfig,
                scatterEngine,
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject,
                GetRegularSpinConfig(),
                "repeated",
                soundModelFactory.GetWinSound(),
                soundModelFactory.GetStartSpinSound(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList());
        }
    }
}
