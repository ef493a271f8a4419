/*
 * Holds two line animations. The base action adds the item's lines to the renderer, blinks them
 * and then clears them, and Skip ends it right away. The sound variant picks one icon sound at
 * construction and wraps either a supplied action or the line animation between playing and
 * stopping that sound.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315SingleLineBlinkAction : BaseAnimWinLineAction, ISkippableAction
    {
        /// <summary>
        /// Supplies the line batch drawn by CreateLineAnimation and, in the sound variant, the
        /// icons used to pick a sound.
        /// </summary>
        protected readonly AnimationLinesDataItem _animationData;
        protected readonly string _singleAnimName;

        public Slot315SingleLineBlinkAction(
            IReelEngine engine, 
            IEnumerable<Core.ReelNetAPI.Model.Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            string? singleAnimName = null) 
            : base(engine, winLines, lineModel, lineRenderer, config, animation)
        {
            _animationData = animationData;
            // A null name becomes an empty string, so later code never sees null.
            _singleAnimName = singleAnimName ?? string.Empty;
        }

        protected override AbstractIntervalAction Build()
        {
            return CreateLineAnimation();
        }

        protected virtual AbstractIntervalAction CreateLineAnimation()
        {
            var animationEndAwaitDuration = 0f;

            var list = new List<AbstractIntervalAction>();
            // Clearing is left to the ClearLinesAction at the end of the sequence, not done by the
            // blink itself.
            var lineBlinkAction = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, clear: false);
            // Lines are added before blinking starts, because the blink acts on what the renderer
            // already holds.
            list.Add(AddDrawableLines(_animationData.LinesBatch));
            list.Add(animationEndAwaitDuration > 0
                ? new TimedIntervalAction(lineBlinkAction, animationEndAwaitDuration)
                : lineBlinkAction);
            list.Add(new ClearLinesAction(LineRenderer));
            
            return new SequenceInterval(list);
        }

        /// <summary>
        /// Skipping ends the whole sequence at once.
        /// </summary>
        public void Skip()
        {
            End();
        }
    }
    
    internal class Slot315SingleLineSoundBlinkAction : Slot315SingleLineBlinkAction
    {
        private readonly AbstractIntervalAction _noSoundAction;
        /// <summary>
        /// Stays null if the batch is empty or no icon has a sound.
        /// </summary>
        protected SoundPlayerNode Sound;

        public Slot315SingleLineSoundBlinkAction(
            IReelEngine engine, 
            IEnumerable<Core.ReelNetAPI.Model.Line> winLines,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            AbstractIntervalAction? noSoundAction = null,
            ILineModel? lineModel = null,
            IReelsLinesObject? lineRenderer = null,
            ISpinConfig? config = null,
            string? animation = null,
            string? singleAnimName = null) 
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            // With an empty icon batch, no sound is looked up.
            if (animationData.IconsBatch.Count > 0)
            {
                // Except also removes duplicates. Example: drawables [4, 9, 4] with wilds [9] give
                // [4]. The first icon that has a sound wins.
                var icons = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();
                if (icons.Count > 0)
                {
                    foreach (var icon in icons)
                    {
                        Sound = engine.IconModel.GetIconSound(icon);
                        if (Sound != null)
                            break;
                    }
                }
                else
                {
                    // When every icon is wild, the search falls back to all icons in the batch, so
                    // a sound can still be found.
                    foreach (var iconIndex in animationData.IconsBatch)
                    {
                        Sound = engine.IconModel.GetIconSound(iconIndex.DrawableIndex);
                        if (Sound != null)
                            break;
                    }
                }
            }

            _noSoundAction = noSoundAction;
        }

        protected override AbstractIntervalAction Build()
        {
            // When a noSoundAction is supplied, it fully replaces the line animation between the
            // play and stop steps.
            return new SequenceInterval(
                new PlaySoundAction(Sound),
                _noSoundAction ?? CreateLineAnimation(),
                new StopSoundAction(Sound)
            );
        }
    }
}
