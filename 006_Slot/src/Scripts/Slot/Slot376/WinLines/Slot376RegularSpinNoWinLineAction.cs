/*
 * Swaps the base regular-spin line presentation for Slot376 blink actions and passes an optional
 * list of wild reel indexes down to them. For a line with sound, it takes the drawable indexes of
 * the line's animated icons and intersects them with the wild indexes. A line with no wilds gets a
 * sound blink action. A line with wilds gets a wild icon's sound played around a wild-specific
 * blink. A line without sound uses Slot376SingleLineBlinkAction.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.WinLines
{
    internal class Slot376RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        /// <summary>
        /// Holds the sound chosen by the most recent wild-line lookup. It is overwritten on every
        /// call to GetLineWithWildSound.
        /// </summary>
        protected SoundPlayerNode Sound;
        private readonly List<int> _wildReelIndexes;

        public Slot376RegularSpinNoWinLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, IList<int> excludeIndexes = null, List<int> wildReelIndexes = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound, excludeIndexes)
        {
            // This list can be null when the caller leaves it out. It is passed on unchanged to
            // each blink action.
            _wildReelIndexes = wildReelIndexes;
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line, AbstractIntervalAction noSoundAction)
        {
            var animationData = GetAnimationItem(line);
            var animatedLineIconsIndexes = animationData.IconsBatch.Select(p => p.DrawableIndex).ToList();
            // Example: animated icons with drawable indexes 3, 1 and 7, and wild indexes 1 and 2,
            // give the intersection [1], so the wild-sound branch is taken.
            var wildIcons = animatedLineIconsIndexes.Intersect(_wildIndexes).ToList();
            return !wildIcons.Any()
                ? (AbstractIntervalAction)new Slot376SingleLineSoundBlinkAction(Engine, WinLines, animationData, _wildIndexes, noSoundAction, null, null, null, null, null, _wildReelIndexes)
                : GetLineWithWildSound(animationData, wildIcons);
        }

        private AbstractIntervalAction GetLineWithWildSound(AnimationLinesDataItem animationData, IEnumerable<int> wildIcons)
        {
            // The loop takes the first wild icon, in intersection order, whose icon model returns
            // a sound. If no wild icon has one, Sound ends up null.
            foreach (var icon in wildIcons)
            {
                Sound = Engine.IconModel.GetIconSound(icon);
                if (Sound != null)
                {
                    break;
                }
            }
            
            // The sound starts first, then the blink runs, then the same sound is stopped, so the
            // sound is stopped once the blink has finished.
            var sequence = new SequenceInterval
            (
                new PlaySoundAction(Sound),
                new Slot376SingleLineBlinkActionWithWildSound(
                    engine: Engine, 
                    winLines: WinLines, 
                    lineModel: LineModel, 
                    lineRenderer: LineRenderer, 
                    config: Config, 
                    animation: Animation, 
                    animationData: animationData),
                new StopSoundAction(Sound)
            );
            return sequence;
        }

        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new Slot376SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line), 
                wildReelIndexes: _wildReelIndexes, wildIcons: _wildIndexes);
        }
    }
}
