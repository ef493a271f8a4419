using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// The win lines of a regular spin: every line at once with the win sound, then line by line, each with the sound of its
    /// icon; then, until the next spin, every line at once and line by line again, without sounds.
    /// </summary>
    public class RegularSpinLineAction : BaseLineAction
    {
        protected readonly List<int> _wildIndexes;
        protected readonly List<int> _bonusIndexes;
        protected readonly List<int> _scatterIndexes;
        protected readonly SoundPlayerNode WinSound;

        /// <summary>Takes a line's points that lie within its icons' frames out of it.</summary>
        protected Monosyne.Graphics.Primitives.PolylineExcluder LineExcluder { get; } = new Monosyne.Graphics.Primitives.PolylineExcluder();

        public RegularSpinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes, List<int> bonusIndexes,
            List<int> scatterIndexes, SoundPlayerNode sound)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation)
        {
            _wildIndexes = wildIndexes ?? new List<int>();
            _bonusIndexes = bonusIndexes ?? new List<int>();
            _scatterIndexes = scatterIndexes ?? new List<int>();
            WinSound = sound;
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var firstShow = new SequenceInterval(
                ActionPlans.Sounds.Play(WinSound),
                AllLineBlinkAction(false),
                ActionPlans.Sounds.Stop(WinSound));

            var lines = WinLines.ToList();
            var withSound = LineByLineWithSound(lines);
            var replay = new RepeatInterval(new LazyAction(() => new SequenceInterval(
                new[] { AllLineBlinkAction(true) }.Concat(lines.Select(GetSingleLineWithoutSoundAction)))), 0);

            return new SequenceInterval(firstShow, withSound, replay);
        }

        /// <summary>The line by line show after the first, each line with the sound of its icon.</summary>
        protected virtual AbstractIntervalAction LineByLineWithSound(List<Line> lines)
        {
            return new SequenceInterval(lines.Select(GetSingleLineWithSoundAction));
        }

        /// <summary>A win line's step: the wilds that make the line are animated too, unless a wild fills its whole reel.</summary>
        protected override AnimationLinesDataItem CreateAnimationItem(Line line, int wildIconIndex = -1)
        {
            if (wildIconIndex < 0 && ViewReels != null)
            {
                wildIconIndex = line.IconsIndexes.Select(position => GetIconInfo(position))
                    .Where(icon => _wildIndexes.Contains(icon.DrawableIndex) && ViewReels[icon.Reel].All(id => id == icon.DrawableIndex))
                    .Select(icon => icon.DrawableIndex)
                    .DefaultIfEmpty(-1)
                    .First();
            }

            return base.CreateAnimationItem(line, wildIconIndex);
        }

        /// <summary>Whether the line is made of scatter and bonus icons only.</summary>
        protected virtual bool IsBonusOrScatterWinLine(Line line)
        {
            return line.IconsIndexes.Select(position => GetIconInfo(position))
                .All(icon => _scatterIndexes.Contains(icon.DrawableIndex) || _bonusIndexes.Contains(icon.DrawableIndex));
        }

        protected virtual AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line));
        }

        protected virtual AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            return new SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, null, LineModel, LineRenderer,
                Config, Animation);
        }
    }
}
