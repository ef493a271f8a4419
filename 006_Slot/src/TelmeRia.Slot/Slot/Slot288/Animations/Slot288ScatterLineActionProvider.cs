/*
 * Builds the win-line animation for a scatter spin. GetAction reads the current spin response and
 * the Scatter entry of the landing icons config, then wraps them with the line model, renderer,
 * regular spin config, win sound and start-spin sound into a new ScatterLineAction. It differs
 * from the regular provider in the kind it reports, the extra start-spin sound and the scatter ids
 * it passes.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot288.Animations
{
    /// <summary>The win lines of slot 288's scatter spin, on the regular reels, with the scatters of its landing icons.</summary>
    public class Slot288ScatterLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly ILandingIconsConfig _landingIconsConfig;

        public Slot288ScatterLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, IReelSoundModel soundModel,
            ILandingIconsConfig landingIconsConfig)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _landingIconsConfig = landingIconsConfig;
        }

        /// <summary>
        /// Scatter is the kind reported, which sets this provider apart from the Regular one built
        /// on the same reels.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Scatter;

        public AbstractIntervalAction GetAction()
        {
            var response = _responseProvider.Current;
            // The boolean result of TryGetValue is not used. When the Scatter key is absent,
            // scatters keeps its default value, null.
            _landingIconsConfig.LandingIcons.TryGetValue(LandingIconType.Scatter, out var scatters);
            // The null-conditional fallback turns a missing entry into an empty sequence, so the
            // action always receives a non-null sequence of scatter ids. A present entry is copied
            // into a list with ToList.
            return new ScatterLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel,
                _lineRenderer, _gameConfig.RegularSpinConfig, "anim", _soundModel.GetWinSound(), _soundModel.GetStartSpinSound(),
                scatters?.ToList() ?? Enumerable.Empty<int>());
        }
    }
}
