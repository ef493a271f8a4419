/*
 * Builds an interval action that blinks the winning lines while animating the wild symbols, and
 * any extra listed symbols, that sit on those lines. GetWildsAnimationData walks every icon index
 * of every win line, turns each flat index into a reel and row, and keeps the icons whose symbol
 * is in the wild list or the extra list. BuildStartAndStopWildsAnimations turns those icons into
 * one parallel group of start actions and one of stop actions, and takes the blink duration from
 * the symbol's animation. BuildWildAnimation puts it in order: optional sound start, then blink
 * alongside the start animations, then the stops, then optional sound stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Actions
{
    /// <summary>
    /// Holds everything needed for one win presentation; the builder keeps no state between builds,
    /// so its methods can be called again.
    /// </summary>
    internal class WildAnimationBuilder
    {
        private readonly IReelEngine _engine;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly ISpinConfig _config;
        private readonly ILineModel _lineModel;
        private readonly SoundPlayerNode _winSound;
        private readonly IEnumerable<Line> _winLines;
        private readonly List<List<int>> _viewReels;
        private readonly IReadOnlyList<int> _wilds;
        private readonly IReadOnlyList<int> _playedNonWilds;
        /// <summary>
        /// Selects where GetColoringLines gets its lines: from the line model by line index when
        /// false, or from NoWinLinesUtils when true.
        /// </summary>
        private readonly bool _noWinLines;
        private readonly string _animation;

        public WildAnimationBuilder(
            IReelEngine engine,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            ILineModel lineModel,
            SoundPlayerNode winSound,
            IEnumerable<Line> winLines,
            List<List<int>> viewReels,
            IReadOnlyList<int> wilds,
            string animation,
            IReadOnlyList<int> playedNonWilds = null,
            bool noWinLines = true)
        {
            _engine = engine;
            _lineRenderer = lineRenderer;
            _config = config;
            _lineModel = lineModel;
            _winSound = winSound;
            _winLines = winLines;
            _viewReels = viewReels;
            _wilds = wilds;
            _playedNonWilds = playedNonWilds;
            _noWinLines = noWinLines;
            _animation = animation;
        }

        /// <summary>
        /// When isRepeating is true, the sound play and stop slots become zero-length empty
        /// actions, so no sound actions are added to the sequence.
        /// </summary>
        public AbstractIntervalAction BuildWildAnimation(bool isRepeating = true)
        {
            var blinkAction = new AllLinesBlinkAction(_engine, GetColoringLines(), _lineRenderer, _config);

            // winAnimationDuration comes back 0 when no icon is animated, so the timed blink then
            // lasts zero milliseconds.
            BuildStartAndStopWildsAnimations(out var startWildsAnimations, out var stopWildsAnimations, out var winAnimationDuration);

            var actions = new[]
            {
                isRepeating ? (AbstractIntervalAction)new EmptyIntervalAction(0) : new PlaySoundAction(_winSound),
                new ParallelInterval(
                    new TimedIntervalAction(blinkAction, winAnimationDuration),
                    startWildsAnimations
                ),
                stopWildsAnimations,
                isRepeating ? (AbstractIntervalAction)new EmptyIntervalAction(0) : new StopSoundAction(_winSound)
            };

            return new SequenceInterval(actions);
        }

        public void BuildStartAndStopWildsAnimations(out AbstractIntervalAction startActions, out AbstractIntervalAction stopActions, out int duration)
        {
            duration = 0;

            var wildsAnimationData = GetWildsAnimationData();
            var startAnimations = new List<AbstractIntervalAction>();
            var stopAnimations = new List<AbstractIntervalAction>();
            
            foreach (var wildSymbol in wildsAnimationData.IconsBatch)
            {
                if (!wildSymbol.IsAnimated) continue;
                
                var action = _engine.IconModel.Icon(wildSymbol.DrawableIndex).GetAnimation(_animation);

                // Each animated icon overwrites duration, so the last one in the batch sets it.
                // For animations of 800 and 1200 ms, the result is 1200 only if the 1200 ms icon
                // comes last.
                duration = (int) action.DurationInMilliseconds;
                startAnimations.Add(StartAnimationOnIcon(wildSymbol.Reel, wildSymbol.Line));
                stopAnimations.Add(StopAnimationOnIcon(wildSymbol.Reel, wildSymbol.Line));
            }

            // With no animated icons, each side gets a zero-length EmptyIntervalAction rather than
            // a ParallelInterval with no children.
            startActions = startAnimations.Count > 0 ? (AbstractIntervalAction)new ParallelInterval(startAnimations) : new EmptyIntervalAction(0);
            stopActions = stopAnimations.Count > 0 ? (AbstractIntervalAction) new ParallelInterval(stopAnimations) : new EmptyIntervalAction(0);
        }

        public AnimationLinesDataItem GetWildsAnimationData()
        {
            var result = new AnimationLinesDataItem();

            foreach (var line in _winLines)
            {
                foreach (var index in line.IconsIndexes)
                {
                    // Flat indexes are row-major, index = row * ReelCount + reel. With 5 reels,
                    // index 12 gives reel 12 % 5 = 2 and row 12 / 5 = 2.
                    var reelIndex = index % _engine.ReelConfig.ReelCount;
                    var iconIndex = index / _engine.ReelConfig.ReelCount;

                    var iconSymbol = _viewReels[reelIndex][iconIndex];
                    // An icon that lies on several win lines is added once for each line, so it
                    // gets a start action and a stop action for each of those lines.
                    if (_wilds.Contains(iconSymbol) || (_playedNonWilds != null && _playedNonWilds.Contains(iconSymbol)))
                    {
                        result.IconsBatch.Add(new IconIndex(reelIndex, iconIndex, iconSymbol, true));
                    }
                }
            }

            return result;
        }

        private AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            // The entity is looked up inside the callback, so the icon standing at that reel and
            // row when the action runs is the one that gets animated.
            return new FuncIntervalAction(() =>
            {
                var icon = _engine.GetStopedEntity(reelIndex, lineIndex);
                _engine.StartAnimation(icon, _animation);
            }, true);
        }

        private AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                var icon = _engine.GetStopedEntity(reelIndex, lineIndex);
                _engine.StopAnimation(icon, _animation);
            }, true);
        }

        private IEnumerable<ColoringLine> GetColoringLines()
        {
            // Line index 0 is dropped, and other indexes are treated as 1-based into the line
            // model. For example, LineIndex 3 reads GetLine(2).
            if (!_noWinLines)
            {
                var coloringLines = _winLines
                    .Where(line => line.LineIndex != 0)
                    .Select(line => _lineModel.GetLine(line.LineIndex - 1))
                    .ToList();

                return coloringLines;
            }
            else
            {
                return NoWinLinesUtils.GetColoringLines(_winLines, _viewReels, _engine, _lineModel);
            }
        }
    }
}
