/*
 * Builds the win presentation for a multi-engine slot, in which each engine has its own win lines,
 * visible reels, line model, renderer and spin config, all looked up by the same engine index.
 * Build chains the steps in series: it optionally stops the spin sound, plays the win sound over
 * one parallel blink of every numbered line on each active engine, and stops the win sound. It
 * then runs a per-engine single-line blink for each active engine. In that last step, the win line
 * with index 0 whose first position shows a configured scatter icon is drawn as yellow
 * symbol-bound lines over its icons.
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
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot141.Animation
{
    internal class Slot141ScatterLineAction : BaseAction
    {
        private readonly string _animation;
        /// <summary>
        /// Indexed by engine in the same order as _engines, like the other per-engine lists below;
        /// inactive engines still occupy their slot.
        /// </summary>
        private readonly List<Line>[] _winLines;
        private readonly IList<ReelEngine> _engines;
        private readonly List<List<int>>[] _viewReels;

        private readonly IList<ILineModel> _lineModels;
        private readonly IList<IReelsLinesObject> _lineRenderers;


        private readonly IList<ISpinConfig> _configs;

        private readonly List<IGraphicsSlotParams> _parameters;
        private readonly Monosyne.Scene.V3.SoundPlayerNode _winSound;
        private readonly Monosyne.Scene.V3.SoundPlayerNode _spinSound;

        public Slot141ScatterLineAction(IList<ReelEngine> engines, List<List<int>>[] viewReels, List<Line>[] winLines,
            IList<ILineModel> lineModels, IList<IReelsLinesObject> lineRenderers,
            IList<ISpinConfig> configs, string animation,
            Monosyne.Scene.V3.SoundPlayerNode winSound, Monosyne.Scene.V3.SoundPlayerNode spinSound,
            List<IGraphicsSlotParams> parameters)
        {
            _engines = engines;
            _viewReels = viewReels;
            _winLines = winLines;
            _lineModels = lineModels;
            _lineRenderers = lineRenderers;
            _configs = configs;
            _animation = animation;
            _winSound = winSound;
            _spinSound = spinSound;
            _parameters = parameters;
        }


        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();

            // All returns true on an empty sequence, so the spin sound is also stopped when no
            // engine has any win line.
            if (_winLines.SelectMany(lines => lines).All(p => p.LineIndex == 0))
            {
                actions.Add(CreateStopSoundAction());
            }

            actions.Add(new PlaySoundAction(_winSound));

            actions.Add(AllLinesBlinkAction());

            // The win sound is stopped only after the all-lines blink, because the series runs
            // each step to completion before starting the next.
            actions.Add(new StopSoundAction(_winSound));

            // Holds one item per active engine, so it must be indexed by active rank rather than
            // by engine index.
            var animationItems = CreateAnimationItems();

            actions.Add(CreateSingleLineSoundBlinkAction(animationItems));

            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction CreateStopSoundAction()
        {
            return new StopSoundAction(_spinSound);
        }

        protected virtual AbstractIntervalAction CreateSingleLineSoundBlinkAction(IList<AnimationLinesDataItem> animationItems)
        {
            return new ParallelInterval(
                Enumerable.Range(0, _engines.Count)
                    .Where(engineIndex => _engines[engineIndex].Active)
                    .Select(engineIndex => new SingleLineSoundBlinkAction(
                        _engines[engineIndex],
                        _winLines[engineIndex],
                        animationItems[_engines.Take(engineIndex).Count(e => e.Active)],
                        new int[] { },
                        null,
                        _lineModels[engineIndex],
                        _lineRenderers[engineIndex],
                        _configs[engineIndex],
                        _animation))
                    .ToList());
        }

        protected virtual AbstractIntervalAction AllLinesBlinkAction()
        {
            return new ParallelInterval(
                Enumerable.Range(0, _engines.Count)
                    .Where(engineIndex => _engines[engineIndex].Active)
                    .Select(engineIndex => new AllLinesBlinkAction(_engines[engineIndex],
                        GetColoringLines(engineIndex), _lineRenderers[engineIndex],
                        _configs[engineIndex]))
                    .ToList());
        }

        /// <summary>
        /// Walks engines in order and skips inactive ones, which keeps the result aligned with the
        /// Where filter used when the blink actions are created.
        /// </summary>
        protected IList<AnimationLinesDataItem> CreateAnimationItems()
        {
            var items = new List<AnimationLinesDataItem>();
            for (var i = 0; i < _engines.Count; i++)
            {
                if (_engines[i].Active)
                {
                    var item = CreateAnimationItem(i);
                    items.Add(item);
                }
            }

            return items;
        }

        protected virtual AnimationLinesDataItem CreateAnimationItem(int engineIndex)
        {
            var item = new AnimationLinesDataItem();

            var reelCount = _engines[engineIndex].ReelConfig.ReelCount;

            var scatterLine = GetScatterLine(engineIndex, reelCount);
            // With no matching line, or a line without icon positions, the engine still gets an
            // empty item so later active engines keep their positions.
            if (scatterLine?.IconsIndexes == null)
            {
                return item;
            }

            foreach (var icon in scatterLine.IconsIndexes)
            {
                // Each icon position in the line gets its own yellow line bound to that symbol,
                // together with the matching icon info at the same list position.
                item.LinesBatch.Add(new ColoringLine(Color.Yellow, _lineModels[engineIndex].GetSymbolBoundLine(icon).Line));
                item.IconsBatch.Add(GetIconInfo(engineIndex, icon));
            }

            return item;
        }

        protected IconIndex GetIconInfo(int engineIndex, int icon)
        {
            var reelCount = _engines[engineIndex].ReelConfig.ReelCount;
            // Icon positions are flattened row by row across the reels; with 5 reels, position 7
            // gives reel 2 and row 1, and the symbol id is then read from the engine's visible
            // reels.
            var reelIndex = icon % reelCount;
            var positionInReel = icon / reelCount;
            var viewReelIVel = _viewReels[engineIndex][reelIndex][positionInReel];
            return new IconIndex(reelIndex, positionInReel, viewReelIVel, true);
        }

        protected virtual Line GetScatterLine(int engineIndex, int reelCount)
        {
            var scatters = _parameters[engineIndex]
                .ScatterIcons.Select(icon => icon.IconIndex).ToArray();
            // Only lines with index 0 are checked, and only their first icon position is tested
            // against the scatter ids; the method returns null when no line matches.
            return _winLines[engineIndex]
                .FirstOrDefault(p =>
                {
                    var first = p.IconsIndexes.First();
                    return p.LineIndex == 0 && scatters.Contains(_viewReels[engineIndex][first % reelCount][first / reelCount]);
                });
        }

        protected virtual IEnumerable<ColoringLine> GetColoringLines(int engineIndex)
        {
            return _winLines[engineIndex].Where(line => line.LineIndex != 0).Select(line => _lineModels[engineIndex].GetLine(line.LineIndex - 1)).ToList();
        }
    }
}
