/*
 * Extends the regular-spin line presentation so that a line containing a wild icon plays that
 * wild's own sound around the line blink. For each line, the drawable indexes in its animation
 * batch are matched against the wild ids. A line without wilds falls back to
 * SingleLineSoundBlinkAction. A line with wilds gets Slot366SingleLineBlinkAction, placed between
 * play and stop of the first wild sound found, and that sound is kept in the Sound field.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Instant.CallOut;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines
{
    internal class Slot366RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        protected SoundPlayerNode Sound;

        public Slot366RegularSpinNoWinLineAction(
            IReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound,
            IList<int> excludeIndexes = null
        ) : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes,
            scatterIndexes, sound, excludeIndexes)
        {
        }

        /// <summary>
        /// Overrides the base class's per-line step; the noSoundAction it receives is used only on
        /// the path where the line has no wild.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line,
            AbstractIntervalAction noSoundAction)
        {
            var animationData = GetAnimationItem(line);

            // Intersect also drops duplicates, so drawable indexes 7,3,7 with wild ids 7 and 9
            // give the single entry [7].
            var wildIcons = animationData.IconsBatch
                .Select(p => p.DrawableIndex)
                .Intersect(_wildIndexes)
                .ToList();

            if (!wildIcons.Any())
            {
                return new SingleLineSoundBlinkAction(Engine, WinLines, animationData, _wildIndexes, noSoundAction);
            }

            return GetLineWithWildSound(animationData, wildIcons);
        }

        private AbstractIntervalAction GetLineWithWildSound(AnimationLinesDataItem animationData, IEnumerable<int> wildIcons)
        {
            foreach (var index in wildIcons)
            {
                // Takes the first wild whose icon model returns a sound. The loop runs at least
                // once because wildIcons is non-empty, and if no wild has a sound, Sound ends as
                // null.
                Sound = Engine.IconModel.GetIconSound(index);
                if (Sound != null)
                {
                    break;
                }
            }
         
            var action = new Slot366SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, animationData);
            // Play, blink and stop are given in sequence, so the wild sound spans the whole blink
            // of this line.
            return new SequenceInterval(
                new PlaySoundAction(Sound),
                action,
                new StopSoundAction(Sound)
                );
        }
    }
}
