using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// What the win line actions share: the reels, the win lines of the response, the line model and its renderer, the spin
    /// config (blink duration and iterations) and the icons' win animation. A win line's LineIndex is its pay line + 1;
    /// LineIndex 0 holds scatter (or bonus) icons. Icon positions count line by line: position = line * reelCount + reel.
    /// The action is built when it begins, so it shows the state of that moment.
    /// </summary>
    public abstract class BaseLineAction : BaseAction
    {
        protected readonly IReelEngine Engine;
        protected readonly List<List<int>> ViewReels;
        protected readonly ILineModel LineModel;
        protected readonly IReelsLinesObject LineRenderer;
        protected readonly ISpinConfig Config;
        protected readonly string Animation;

        protected BaseLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation)
        {
            Engine = engine;
            ViewReels = viewReels;
            WinLines = winLines?.ToArray() ?? new Line[0];
            LineModel = lineModel;
            LineRenderer = lineRenderer;
            Config = config;
            Animation = animation;
        }

        /// <summary>These lines drawn over the reels.</summary>
        protected AbstractIntervalAction AddDrawableLines(IEnumerable<ColoringLine> lines)
        {
            return ActionPlans.Line.AddLinesToDraw(LineRenderer, lines);
        }

        protected Line[] WinLines { get; set; }

        protected int ReelCount => Engine.ReelConfig.ReelCount;

        protected float BlinkDuration => Config?.BlinkDuration ?? 0;

        protected int BlinkIterations => Config?.BlinkIterations ?? 1;

        /// <summary>The icon at a position (line * reelCount + reel), to be animated.</summary>
        protected virtual IconIndex GetIconInfo(int position)
        {
            var reel = position % ReelCount;
            var line = position / ReelCount;
            return new IconIndex(reel, line, GetDrawId(reel, line), true);
        }

        /// <summary>The icon drawn at a cell: the response's, or the one the reel stopped on.</summary>
        protected virtual int GetDrawId(int reelIndex, int lineIndex)
        {
            return ViewReels != null ? ViewReels[reelIndex][lineIndex] : Engine.GetStopedIconIndex(reelIndex, lineIndex);
        }

        /// <summary>Every win line: a pay line as the line model draws it, scatter icons framed in yellow.</summary>
        protected virtual IEnumerable<ColoringLine> GetColoringLines()
        {
            var lines = new List<ColoringLine>();
            // a slot that makes no line model (321's) draws no lines
            foreach (var winLine in LineModel == null ? Enumerable.Empty<Line>() : WinLines)
            {
                if (winLine.LineIndex != 0)
                {
                    lines.Add(LineModel.GetLine(winLine.LineIndex - 1));
                }
                else
                {
                    lines.AddRange(winLine.IconsIndexes.Select(icon => new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(icon).Line)));
                }
            }

            return lines;
        }

        /// <summary>One win line's step: its icons animated (but the given wild), framed in the line's colour, and the line.</summary>
        protected virtual AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
        {
            var item = new AnimationLinesDataItem();
            var coloringLine = line.LineIndex != 0 ? LineModel?.GetLine(line.LineIndex - 1) : null;
            foreach (var position in line.IconsIndexes)
            {
                var icon = GetIconInfo(position);
                icon.IsAnimated = icon.DrawableIndex != wildIconIndex;
                item.IconsBatch.Add(icon);
                if (LineModel != null)
                    item.LinesBatch.Add(new ColoringLine(coloringLine?.Color ?? Color.Yellow, LineModel.GetSymbolBoundLine(position).Line));
            }

            if (coloringLine != null)
            {
                item.LinesBatch.Add(coloringLine);
            }

            return item;
        }

        protected AnimationLinesDataItem GetAnimationItem(Line line) => CreateAnimationItem(line);

        /// <summary>
        /// Every win line at once with all their icons animated, blinking for as long as the longest animation; repeating, the
        /// lines blink the config's iterations, else once.
        /// </summary>
        protected virtual AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return BlinkAllLines(GetColoringLines(), isRepeating ? BlinkIterations : 1);
        }

        /// <summary>These lines drawn with every win icon animated, blinking for as long as the longest animation.</summary>
        protected AbstractIntervalAction BlinkAllLines(IEnumerable<ColoringLine> lines, int blinkIterations)
        {
            var icons = WinLines.SelectMany(line => line.IconsIndexes).Distinct().Select(GetIconInfo).ToList();
            var actions = new List<AbstractIntervalAction> { ActionPlans.Line.AddLinesToDraw(LineRenderer, lines) };
            actions.AddRange(icons.Select(icon => StartAnimationOnIcon(icon.Reel, icon.Line)));
            actions.Add(BlinkFor(icons, Animation, blinkIterations));
            actions.AddRange(icons.Select(icon => StopAnimationOnIcon(icon.Reel, icon.Line)));
            actions.Add(ActionPlans.Line.ClearLines(LineRenderer));
            return new SequenceInterval(actions);
        }

        /// <summary>The lines blink for as long as the longest animation of the icons, or the blinks' own duration.</summary>
        protected AbstractIntervalAction BlinkFor(IEnumerable<IconIndex> icons, string animation, int blinkIterations)
        {
            var duration = icons.Where(icon => icon.IsAnimated)
                .Select(icon => Engine.IconModel.Icon(icon.DrawableIndex, true, icon.Reel)?.GetAnimation(animation)?.DurationInMilliseconds ?? 0f)
                .DefaultIfEmpty(0f).Max();
            var blink = new LineBlinkAction(LineRenderer, BlinkDuration, blinkIterations, false);
            return duration > 0f ? new TimedIntervalAction(blink, duration) : (AbstractIntervalAction)blink;
        }

        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StartAnimationOnIcon(Engine, reelIndex, lineIndex, Animation);

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StopAnimationOnIcon(Engine, reelIndex, lineIndex, Animation);
    }
}
