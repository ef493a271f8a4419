/*
 * Builds the animation action shown when frenzy is triggered: a ScatterNoWinLineAction over the
 * current response's view reels. It is fed the response's win lines plus one extra line that joins
 * every position of the frenzy icon. Reel engine, line model, renderer, regular-spin config and
 * sounds come from the injected services. The frenzy icon id is the only id in the
 * highlighted-icon list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Animations
{
    public class FrenzyTriggerActionProvider : ISlotActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameConfig _gameConfig;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IReelSoundModel _soundModel;
        private readonly int _frenzyIconId;

        public FrenzyTriggerActionProvider(
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            IGameConfig gameConfig,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject lineRenderer,
            IReelSoundModel soundModel,
            int frenzyIconId)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _gameConfig = gameConfig;
            _lineModelProvider = lineModelProvider;
            _lineRenderer = lineRenderer;
            _soundModel = soundModel;
            _frenzyIconId = frenzyIconId;
        }

        /// <summary>
        /// Reads the current response on each call, so the action reflects the latest spin; the
        /// string "repeated" is passed through unchanged.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            var current = _responseProvider.Current;
            
            return new ScatterNoWinLineAction(
                _reelEngine,
                current.ViewReels,
                GetWinLines(),
                _lineModelProvider.LineModel,
                _lineRenderer,
                _gameConfig.RegularSpinConfig,
                "repeated",
                _soundModel.GetWinSound(),
                _soundModel.GetStartSpinSound(),
                new List<int> { _frenzyIconId } // List of frenzy icon ids
            );
        }

        /// <summary>
        /// ToList copies WinLines, so adding the frenzy line leaves the response's own collection
        /// as it was. Example: frenzy icons at two positions append, after the regular lines, a
        /// Line whose IconsIndexes holds those two positions.
        /// </summary>
        private IEnumerable<Line> GetWinLines()
        {
            var lines = _responseProvider.Current.WinLines?.ToList();
            var wilds = _responseProvider.Current.ViewReels.Find(_frenzyIconId);
            // Deferred query; positions are computed only when ToList runs below.
            var wildIndices = wilds.Select(wild => _responseProvider.Current.ViewReels.GetIconPosition(wild));
            
            // With no frenzy icons, the copied list is returned untouched, or null when WinLines
            // is null.
            if (wilds.Count == 0)
            {
                return lines;
            }
            
            lines.Add(new Line
            {
                IconsIndexes = wildIndices.ToList()
            });
            
            return lines;
        }
    }
}
