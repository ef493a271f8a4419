/*
 * Builds the scatter win-line presentation for Slot364. The provider answers for
 * WinLineActionType.Scatter. On each GetAction call, it creates a fresh Slot364ScatterLineAction
 * from the current spin response, the line model, the regular spin config and the sound model. The
 * action changes only how one line's blink is built: a line containing an icon with drawable index
 * 2 gets that icon's sound played around the blink, and other lines keep the plain sound-blink
 * behaviour.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot364.WinLines
{
    internal class Slot364ScatterLineAction : Slot275ScatterLineAction
    {
        /// <summary>
        /// Looked up once at construction from the engine's icon model, using icon 2.
        /// </summary>
        protected SoundPlayerNode WildIconWinSound;
        public Slot364ScatterLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
            WildIconWinSound = Engine.IconModel.GetIconSound(2);
        }
        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            // Any stops at the first matching icon; an empty batch has none and so takes this
            // branch.
            if (!animationItem.IconsBatch.Any(icon => icon.DrawableIndex == 2))
            {
                return new SingleLineSoundBlinkAction(
                Engine,
                WinLines,
                animationItem,
                new List<int>(),
                null,
                LineModel,
                LineRenderer,
                Config,
                Animation);

            }

            var blinkAction = new SingleLineBlinkAction(
            Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                animationItem);

            // The sound starts, the blink runs, and then the same sound is stopped, so it lasts
            // only as long as the blink.
            return new SequenceInterval(
                new PlaySoundAction(WildIconWinSound),
                blinkAction,
                new StopSoundAction(WildIconWinSound));
        }
    }

    public class Slot364ScatterWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly TelmeRia.Shared.Slot.SlotCommon.SlotParams.SlotParamsFacade _paramsFacade;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public WinLineActionType ActionType => WinLineActionType.Scatter;

        public Slot364ScatterWinLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, TelmeRia.Shared.Slot.SlotCommon.SlotParams.SlotParamsFacade paramsFacade, IReelSoundModel soundModel)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _gameConfig = gameConfig;
            _paramsFacade = paramsFacade;
            _lineRenderer = lineRenderer;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
        }

        /// <summary>
        /// Reads the response at call time, so it must be called once the current spin's response
        /// is in place; the returned action keeps those view reels and win lines.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            var response = _responseProvider.Current;

            return new Slot364ScatterLineAction(
                _reelEngine,
                response.ViewReels,
                response.WinLines,
                _lineModelProvider.LineModel,
                _lineRenderer,
                _gameConfig.RegularSpinConfig,
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                _paramsFacade.ScatterIconIds);
        }
    }
}
