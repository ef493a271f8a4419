/*
 * Builds the win-line presentation for regular spins. The first pass plays the win sound, blinks
 * all lines, runs the princess animation if one is needed and stops the sound. It then shows each
 * line that is not a bonus or scatter line, with that line's icon sound. A quieter cycle follows
 * inside a RepeatInterval: the all-lines blink, then each line again without sound. Per-line steps
 * start the icon animations, play the line animation component's effect, blink the line, stop the
 * animations and clear the lines.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot74.Animation.Action
{
    public class Slot74RegularSpinLineAction : RegularSpinLineAction
    {
        private readonly Slot74PrincessComponent _princessComponent;
        private readonly Slot74LineAnimationComponent _lineAnimationComponent;

        public Slot74RegularSpinLineAction(IReelEngine engine,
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
                                           Slot74PrincessComponent princessComponent,
                                           Slot74LineAnimationComponent lineAnimationComponent) :
                base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            _princessComponent = princessComponent;
            _lineAnimationComponent = lineAnimationComponent;
        }

        protected override AbstractIntervalAction Build()
        {
            // No lines, or a single bonus or scatter line, give a zero-length action. Several
            // lines that are all bonus or scatter still build the all-lines part.
            if (WinLines.Length == 0 || (WinLines.Length == 1 && IsBonusOrScatterWinLine(WinLines[0])))
                return new EmptyIntervalAction(0);
            
            // This one action instance is placed in both the first-pass sequence and the repeating
            // sequence.
            var showAllWinLinesAction = AllLineBlinkAction(true);
            var allActions = new List<AbstractIntervalAction>
            {
                new PlaySoundAction(WinSound),
                showAllWinLinesAction,
                new ParallelInterval(MakePrincessActions(ViewReels)),
                new StopSoundAction(WinSound)
            };
            
            var singleLineActions = new List<AbstractIntervalAction>
            {
                showAllWinLinesAction
            };
            
            // Bonus and scatter lines get no single-line step in either sequence.
            foreach (var line in WinLines.Where(line => !IsBonusOrScatterWinLine(line)))
            {
                allActions.Add(GetSingleLineWithSoundAction(line));
                singleLineActions.Add(GetSingleLineWithoutSoundAction(line));
            }
            
            // Both sequences are skippable. The second is wrapped in a RepeatInterval, so it
            // cycles after the first pass.
            return new SeriesAction(new SkippableSeriesAction(allActions), new RepeatInterval(new SkippableSeriesAction(singleLineActions)));
        }

        private List<AbstractIntervalAction> MakePrincessActions(List<List<int>> viewReels)
        {
            var actions = new List<AbstractIntervalAction>();

            // A null component or a false check gives an empty list, so the ParallelInterval holds
            // no actions.
            if (_princessComponent?.IsBigPrincessIconNeed(viewReels) ?? false)
            {
                actions.Add(new FuncIntervalAction(() => _princessComponent.RunPrincessAnimation()));
                // The delay runs beside the animation call, which keeps the parallel group open
                // for the princess animation's duration.
                actions.Add(new DelayAction(_princessComponent.PrincessAnimationDuration()));
            }

            return actions;
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line) =>
            new Slot74SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, _lineAnimationComponent, lineModel: LineModel, lineRenderer: LineRenderer, config: Config, animation: Animation);

        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line) =>
            new Slot74SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line), _lineAnimationComponent);
    }
    
    class Slot74SingleLineBlinkAction : SingleLineBlinkAction
    {
        private readonly Slot74LineAnimationComponent _lineAnimationComponent;

        public Slot74SingleLineBlinkAction(IReelEngine engine,
                                            IEnumerable<Line> winLines,
                                            ILineModel lineModel,
                                            IReelsLinesObject lineRenderer,
                                            ISpinConfig config,
                                            string animation,
                                            AnimationLinesDataItem animationData,
                                            Slot74LineAnimationComponent lineAnimationComponent,
                                            string singleAnimName = null) :
            base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _lineAnimationComponent = lineAnimationComponent;
        }

        /// <summary>
        /// Builds a sequence of steps. It starts the animated icons, clears lines and plays the
        /// line animation component's effect for the icons and the last line of the batch. It then
        /// blinks, stops the same icons and clears lines again.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var singleLineActions = new List<AbstractIntervalAction>();
            var singleLineEndActions = new List<AbstractIntervalAction>();
            // Holds the longest animation among the animated icons. It stays 0 when none are
            // animated or none are found.
            float animDuration = 0;
            
            var lineBlink = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, false);
            
            foreach (var icon in _animationData.IconsBatch)
            {
                if (icon.IsAnimated)
                {
                    // Example: icon animations of 800 and 1200 ms give 1200.
                    animDuration = System.Math.Max(animDuration, Engine.IconModel.Icon(icon.DrawableIndex)?.GetAnimation(_singleAnimName)?.DurationInMilliseconds ?? 0);
                    
                    singleLineActions.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
                    singleLineEndActions.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
                }
            }
            
            // Clears what was drawn before so the line effect starts on empty reels.
            singleLineActions.Add(new ClearLinesAction(LineRenderer));
            singleLineActions.Add(_lineAnimationComponent.CreateLineAnimation(_animationData.IconsBatch, _animationData.LinesBatch.Last()));
            // When an icon animation has a length, the blink is timed to it. Otherwise it runs
            // with the blink duration and iteration count from the config.
            singleLineActions.Add(animDuration > 0 ? new TimedIntervalAction(lineBlink, animDuration) : lineBlink);
            // The stop steps come after the blink, so the icons animate for as long as the line is
            // shown.
            singleLineActions.AddRange(singleLineEndActions);
            singleLineActions.Add(new ClearLinesAction(LineRenderer));
            
            return new SequenceInterval(singleLineActions);
        }
    }
    
    class Slot74SingleLineSoundBlinkAction : Slot74SingleLineBlinkAction
    {
        /// <summary>
        /// When set, this action replaces the line animation in Build.
        /// </summary>
        private readonly AbstractIntervalAction _noSoundAction;
        protected SoundPlayerNode Sound;

        public Slot74SingleLineSoundBlinkAction(IReelEngine engine,
                                                 IEnumerable<Line> winLines,
                                                 AnimationLinesDataItem animationData,
                                                 IEnumerable<int> wildIcons,
                                                 Slot74LineAnimationComponent lineAnimationComponent,
                                                 AbstractIntervalAction noSoundAction = null,
                                                 ILineModel lineModel = null,
                                                 IReelsLinesObject lineRenderer = null,
                                                 ISpinConfig config = null,
                                                 string animation = null,
                                                 string singleAnimName = null) :
            base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, lineAnimationComponent, singleAnimName)
        {
            // An empty icon batch skips the sound lookup, so Sound stays null.
            if (animationData.IconsBatch.Count <= 0)
            {
                _noSoundAction = noSoundAction;
                return;
            }
            
            var iconsOnLine = animationData.IconsBatch.Select(p => p.DrawableIndex).ToList();
            // Except also drops duplicates, so each non-wild drawable index is tried once.
            var diff = iconsOnLine.Except(wildIcons).ToList();
            // Non-wild icons are tried first, so the sound comes from a paying symbol. Wild icons
            // are used only when the line is all wild. In both cases the first icon that has a
            // sound is used.
            if (diff.Count > 0)
            {
                foreach (var icon in diff)
                {
                    Sound = engine.IconModel.GetIconSound(icon);
                    if (Sound != null)
                        break;
                }
            }
            else
            {
                foreach (var icon in animationData.IconsBatch)
                {
                    Sound = engine.IconModel.GetIconSound(icon.DrawableIndex);
                    if (Sound != null)
                        break;
                }
            }
            
            _noSoundAction = noSoundAction;
        }

        /// <summary>
        /// Plays the sound, then the supplied action or the line animation, then stops the sound.
        /// </summary>
        protected override AbstractIntervalAction Build() => 
            new SequenceInterval(
                new PlaySoundAction(Sound), 
                _noSoundAction ?? CreateLineAnimation(), 
                new StopSoundAction(Sound));
    }
}
