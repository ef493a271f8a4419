/*
 * Animates one winning line in three steps: play a sound taken from the line's icons, run either a
 * supplied replacement action or the line animation, then stop that sound. The sound is chosen at
 * construction as the first non-null icon sound. Non-wild icons are tried first, and all icons are
 * tried if every icon is wild. The line animation starts each animated icon, scales the object for
 * as long as the longest icon animation, then stops those icons.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot369.Animations
{
    internal class Slot369SingleLineSoundBlinkAction : SingleScaleSoundBlinkAction
    {
        protected AbstractIntervalAction _noSoundAction;
        protected SoundPlayerNode _sound;

        public Slot369SingleLineSoundBlinkAction(IReelEngine engine, List<Line> winLines, ISpinConfig config,
            string animation, AnimationScaleDataItem animationData,
            IEnumerable<int> wildIcons, AbstractNode objectToScale, string singleAnimName = null,
            AbstractIntervalAction noSoundAction = null) : base(engine, winLines, config, animation, animationData,
            wildIcons, objectToScale,
            singleAnimName)
        {
            // With an empty batch no sound is looked up, and _sound stays null.
            if (animationData.IconsBatch.Count > 0)
            {
                // Holds the batch's drawable indexes minus the wild icons, in batch order. Except
                // also drops duplicates, so each index is tried only once.
                var firstIconIndex = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();
                if (firstIconIndex.Count > 0)
                {
                    foreach (var icon in firstIconIndex)
                    {
                        _sound = engine.IconModel.GetIconSound(icon);

                        if (_sound != null)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Runs only when every icon in the batch is wild, repeating the search over
                    // all entries.
                    foreach (var icon in animationData.IconsBatch)
                    {
                        _sound = engine.IconModel.GetIconSound(icon.DrawableIndex);

                        if (_sound != null)
                        {
                            break;
                        }
                    }
                }
            }

            _noSoundAction = noSoundAction;
        }

        protected override AbstractIntervalAction Build()
        {
            // A supplied no-sound action replaces CreateLineAnimation entirely; the sound is still
            // played before it and stopped after it.
            return new SequenceInterval(new PlaySoundAction(_sound),
                _noSoundAction != null ? _noSoundAction : CreateLineAnimation(),
                new StopSoundAction(_sound));
        }

        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            var blinkActions = new List<AbstractIntervalAction>();
            float iconAnimationTime = 0;

            // This is created before the loop, so it receives 0. The duration found by the loop is
            // applied later by wrapping it in TimedIntervalAction.
            AbstractIntervalAction scaleAction = new ScaleBlinkAction(ObjectToScale, Config.ScaleEffectDelta,
                Config.ScaleEffectFreezeCoef, iconAnimationTime, Config.BlinkIterations);

            foreach (var iconsBatch in _animationData.IconsBatch)
            {
                if (iconsBatch.IsAnimated)
                {
                    // Keeps the longest animated icon's duration. For example, icons lasting 800
                    // ms and 1200 ms leave 1200.
                    iconAnimationTime = System.Math.Max(iconAnimationTime, Engine.IconModel.Icon(iconsBatch.DrawableIndex, true)
                        .GetAnimation(_singleAnimName).DurationInMilliseconds);
  
                    actions.Add(StartAnimationOnIcon(iconsBatch.Reel, iconsBatch.Line));
                    blinkActions.Add(StopAnimationOnIcon(iconsBatch.Reel, iconsBatch.Line));
                }
            }

            // If no icon is animated, the scale action runs on its own with no timed wrapper.
            actions.Add(iconAnimationTime > 0
                ? new TimedIntervalAction(scaleAction, iconAnimationTime)
                : scaleAction);
            // The stop actions are queued after the scale, so the icons keep animating until the
            // scale step finishes.
            actions.AddRange(blinkActions);

            return new SeriesAction(actions);
        }
    }
}
