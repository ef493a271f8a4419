/*
 * Builds the win-line animation for a regular spin. Each GetAction call reads the spin response
 * current at that moment and wraps its view reels and win lines into a new RegularSpinLineAction,
 * together with the line model, the line renderer, the regular spin config and the win sound.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot288.Animations
{
    /// <summary>The win lines of slot 288's regular spin, on the regular reels, with the regular sounds.</summary>
    public class Slot288RegularLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;

        public Slot288RegularLineActionProvider(IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider,
            ILineModelProvider lineModelProvider, IReelsLinesObject lineRenderer, IGameConfig gameConfig, IReelSoundModel soundModel)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
        }

        /// <summary>
        /// Reports the Regular kind, the key that tells providers of win-line actions apart.
        /// </summary>
        public WinLineActionType ActionType => WinLineActionType.Regular;

        public AbstractIntervalAction GetAction()
        {
            // The response is read at call time, not in the constructor, so each action shows the
            // latest response. The method must run once a response is current, because with none
            // the read of its view reels throws.
            var response = _responseProvider.Current;
            // Passes the literal "anim" and three newly created empty integer lists, so each call
            // gets its own set of lists.
            return new RegularSpinLineAction(_reelEngine, response.ViewReels, response.WinLines, _lineModelProvider.LineModel,
                _lineRenderer, _gameConfig.RegularSpinConfig, "anim", new List<int>(), new List<int>(), new List<int>(),
                _soundModel.GetWinSound());
        }
    }
}
