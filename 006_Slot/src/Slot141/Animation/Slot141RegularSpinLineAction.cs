/*
 * Plays the win-line presentation for every engine of a multi-engine slot after a regular spin.
 * Build first checks whether any engine has a line worth showing, ignoring lines made only of
 * bonus or scatter symbols; if none does, it returns an empty action. Otherwise it runs one pass
 * that sounds the win, blinks all lines, clears them and shows each line in turn. It then repeats
 * a silent version of that sequence. Per-line visuals come from CreateAnimationItem, which decodes
 * icon indexes into reel and row and cuts the symbol frames out of the line polyline.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext.Actions;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot141.Animation
{
    internal class Slot141RegularSpinLineAction : BaseAction
    {
        protected readonly IList<ReelEngine> _engines;

        /// <summary>
        /// Indexed by engine, then reel, then row, this holds the draw id of the symbol shown at
        /// that spot; GetDrawId and IsBonusOrScatterWinLine read it.
        /// </summary>
        private readonly List<List<int>>[] _viewReels;

        /// <summary>
        /// Holds the win lines per engine. An entry may be null, and IsNoWinLines and
        /// GetColoringLines treat that as no lines.
        /// </summary>
        protected readonly List<Line>[] _winLines;

        private readonly IList<ILineModel> _lineModels;

        protected readonly IList<IReelsLinesObject> _lineRenderers;

        private readonly IList<ISpinConfig> _configs;

        private readonly string _animation;

        private readonly IList<List<int>> _wildIndexes;
        private readonly IList<List<int>> _bonusIndexes;
        private readonly IList<List<int>> _scatterIndexes;
        protected readonly SoundPlayerNode _winSound;
        public PolylineExcluder LineExcluder { get; private set; }
        public Dictionary<Line, AnimationLinesDataItem> AnimationItems { get; private set; }

        public Slot141RegularSpinLineAction(IList<ReelEngine> engines,
            List<List<int>>[] viewReels,
            List<Line>[] winLines,
            IList<ILineModel> lineModels,
            IList<IReelsLinesObject> lineRenderers,
            IList<ISpinConfig> configs,
            string animation,
            IList<List<int>> wildIndexes,
            IList<List<int>> bonusIndexes,
            IList<List<int>> scatterIndexes,
            SoundPlayerNode winSound)
        {
            _engines = engines;
            _viewReels = viewReels;
            _winLines = winLines;
            _lineModels = lineModels;
            _lineRenderers = lineRenderers;
            _configs = configs;
            _animation = animation;
            _wildIndexes = wildIndexes;
            _bonusIndexes = bonusIndexes;
            _scatterIndexes = scatterIndexes;
            _winSound = winSound;
            LineExcluder = new PolylineExcluder();
            AnimationItems = new Dictionary<Line, AnimationLinesDataItem>();
        }

        protected override AbstractIntervalAction Build()
        {
            if (CheckWinLinesCondition())
                return new EmptyIntervalAction();

            // The all-lines blink and the clear step are single shared objects placed in both the
            // first pass and the repeating sequence.
            var colorsLinesBlinkAction = AllLineBlinkAction();

            var clearLinesActions = new List<AbstractIntervalAction>();
            // Only active engines get their line renderers cleared, while AllLineBlinkAction
            // builds a blink for every engine.
            for (var i = 0; i < _engines.Count; ++i)
            {
                if (_engines[i].Active)
                {
                    clearLinesActions.Add(new ClearLinesAction(_lineRenderers[i]));
                }
            }

            var clearLinesAction = new ParallelInterval(clearLinesActions);

            // Per-line actions are appended after StopSoundAction, so in the first pass they come
            // after the sound stop in series order.
            var lineActions = new List<AbstractIntervalAction>
            {
                new PlaySoundAction(_winSound),
                colorsLinesBlinkAction,
                clearLinesAction,
                new StopSoundAction(_winSound)
            };

            var lineBlinkActions = new List<AbstractIntervalAction> { colorsLinesBlinkAction, clearLinesAction };

            for (var i = 0; i < _engines.Count; ++i)
            {
                if (_engines[i].Active)
                {
                    // Lines whose symbols are all bonus or scatter symbols are left out of both
                    // lists.
                    foreach (var line in _winLines[i].Where(line => !IsBonusOrScatterWinLine(line, i)))
                    {
                        lineActions.Add(GetSingleLineWithSoundAction(line, i));
                        lineBlinkActions.Add(GetSingleLineWithoutSoundAction(line, i));
                    }
                }
            }

            // Both sequences are wrapped in SkippableSeriesAction. The first runs once; the
            // second, which has no win sound, is wrapped in RepeatInterval.
            return new SeriesAction(new SkippableSeriesAction(lineActions),
                new RepeatInterval(new SkippableSeriesAction(lineBlinkActions)));
        }

        /// <summary>
        /// Returns true when every engine, checked in index order, has nothing to show. With zero
        /// engines Enumerable.All returns true, so Build yields an empty action.
        /// </summary>
        protected bool CheckWinLinesCondition()
        {
            return Enumerable.Range(0, _engines.Count)
                .All(IsNoWinLines);
        }

        /// <summary>
        /// An engine has nothing to show when its list is null or empty, or when it holds exactly
        /// one line that IsBonusOrScatterWinLine accepts. For example, a list holding one
        /// scatter-only line counts as empty.
        /// </summary>
        private bool IsNoWinLines(int engineIndex)
        {
            return _winLines[engineIndex] == null || _winLines[engineIndex].Count == 0 ||
                   _winLines[engineIndex].Count == 1 && IsBonusOrScatterWinLine(_winLines[engineIndex][0], engineIndex);
        }

        protected AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            var colorsLinesBlinkActions = new List<AbstractIntervalAction>();

            for (var i = 0; i < _engines.Count; ++i)
            {
                colorsLinesBlinkActions.Add(new AllLinesBlinkAction(_engines[i], GetColoringLines(i),
                    _lineRenderers[i],
                    _configs[i]));
            }

            return new ParallelInterval(colorsLinesBlinkActions);
        }

        /// <summary>
        /// Line.LineIndex is 1-based, so 1 is subtracted before asking the line model. A null win
        /// list yields no coloring lines.
        /// </summary>
        private IEnumerable<ColoringLine> GetColoringLines(int engineIndex)
        {
            return (_winLines[engineIndex] ?? new List<Line>()).Where(line => !IsBonusOrScatterWinLine(line, engineIndex))
                .Select(line => _lineModels[engineIndex].GetLine(line.LineIndex - 1)).ToList();
        }

        protected AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line, int engineIndex)
        {
            return new SingleLineBlinkAction(_engines[engineIndex], _winLines[engineIndex], _lineModels[engineIndex],
                _lineRenderers[engineIndex], _configs[engineIndex],
                _animation, GetAnimationItem(line, engineIndex));
        }

        protected AbstractIntervalAction GetSingleLineWithSoundAction(Line line, int engineIndex)
        {
            return new SingleLineSoundBlinkAction(_engines[engineIndex], _winLines[engineIndex],
                GetAnimationItem(line, engineIndex), _wildIndexes[engineIndex], null, _lineModels[engineIndex],
                _lineRenderers[engineIndex],
                _configs[engineIndex], _animation);
        }

        /// <summary>
        /// Returns the item already held in AnimationItems for this line; otherwise it builds a
        /// fresh one through CreateAnimationItem.
        /// </summary>
        private AnimationLinesDataItem GetAnimationItem(Line line, int engineIndex)
        {
            return AnimationItems.TryGetValue(line, out var item)
                ? item
                : CreateAnimationItem(line, engineIndex);
        }

        /// <summary>
        /// Icons are numbered row by row, so with five reels, icon 12 decodes to reel 12 % 5 = 2
        /// and row 12 / 5 = 2. For each icon, the item records the icon position and its draw id,
        /// and adds the symbol's frame tinted in the line color (taken from the first vertex). It
        /// also cuts that frame area out of the line polyline via LineExcluder. Whatever is left of
        /// the line outside all frames is added last, drawn white at the line's own width.
        /// </summary>
        private AnimationLinesDataItem
            CreateAnimationItem(Line winLine, int engineIndex, int wildIconIndex = -1)
        {
            var animationLineDataItem = new AnimationLinesDataItem();
            var currentLineIndex = winLine.LineIndex - 1;
            var polyline = _lineModels[engineIndex].GetLineData(currentLineIndex);
            var lineColor = _lineModels[engineIndex].GetLine(currentLineIndex).Line.Vertices[0].Color;
            var lineWidth = _lineModels[engineIndex].GetLine(currentLineIndex).Line.Width;
            var reelCount = _engines[engineIndex].ReelConfig.ReelCount;

            foreach (var iconIndex in winLine.IconsIndexes)
            {
                var reelIndex = iconIndex % reelCount;
                var lineIndex = iconIndex / reelCount;
                var drawId = GetDrawId(reelIndex, lineIndex, engineIndex);
                animationLineDataItem.IconsBatch.Add(new IconIndex(reelIndex, lineIndex, drawId, true));
                _lineModels[engineIndex].GetSymbolBoundLine(iconIndex).Color = lineColor;
                polyline = LineExcluder.Exclude(polyline, _lineModels[engineIndex].GetSymbolBoundLineData(iconIndex));
                animationLineDataItem.LinesBatch.Add(new ColoringLine(lineColor,
                    _lineModels[engineIndex].GetSymbolBoundLine(iconIndex).Line));
            }

            animationLineDataItem.LinesBatch.Add(new ColoringLine(Color.White,
                new Polyline(polyline.Points, lineWidth)));
            return animationLineDataItem;
        }

        private int GetDrawId(int reelIndex, int lineIndex, int engineIndex)
        {
            return _viewReels[engineIndex][reelIndex][lineIndex];
        }


        /// <summary>
        /// Returns true only when every icon on the line shows a draw id found in the engine's
        /// scatter or bonus list. The first icon outside both lists returns false, and a line with
        /// no icons returns true.
        /// </summary>
        protected bool IsBonusOrScatterWinLine(Line line, int engineIndex)
        {
            var reelCount = _engines[engineIndex].ReelConfig.ReelCount;
            for (var i = 0; i < line.IconsIndexes.Count; ++i)
            {
                var reelIndex = line.IconsIndexes[i] % reelCount;
                var lineIndex = line.IconsIndexes[i] / reelCount;
                var drawId = _viewReels[engineIndex][reelIndex][lineIndex];
                if (!_scatterIndexes[engineIndex].Contains(drawId) && !_bonusIndexes[engineIndex].Contains(drawId))
                    return false;
            }

            return true;
        }
    }
}
