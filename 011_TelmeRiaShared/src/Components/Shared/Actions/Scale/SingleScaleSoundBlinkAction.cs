/*
 * Runs the same single-line blink as its base, wrapped between starting and stopping one icon
 * sound. The sound is chosen once, in the constructor, from the line's icons, preferring icons
 * that are not wilds.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class SingleScaleSoundBlinkAction : SingleScaleBlinkAction
    {
        protected readonly SoundPlayerNode _sound;

        public SingleScaleSoundBlinkAction(IReelEngine engine, List<Line> winLines, ISpinConfig config, string animation,
            AnimationScaleDataItem animationData, IEnumerable<int> wildIcons, AbstractNode objectToScale, string singleAnimName = null)
            :
            base(engine, winLines, config, animation,
                animationData, objectToScale, singleAnimName)
        {
            _sound = GetSound(engine, animationData, wildIcons);
        }

        /// <summary>
        /// Returns null for an empty batch. Otherwise it scans the distinct non-wild drawables and
        /// returns the first with a sound. Only when every icon is wild does it fall back to the
        /// wild icons in batch order. Non-wild icons that all lack a sound give null without trying
        /// the wilds.
        /// </summary>
        protected virtual SoundPlayerNode GetSound(IReelEngine engine, AnimationScaleDataItem animationData, IEnumerable<int> wildIcons)
        {
            if (animationData.IconsBatch.Count == 0)
            {
                return null;
            }

            var indexesList = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();

            if (indexesList.Count > 0)
            {
                foreach (var index in indexesList)
                {
                    var sound = engine.IconModel.GetIconSound(index);
                    if (sound != null)
                    {
                        return sound;
                    }
                }
            }
            else
            {
                foreach (var index in animationData.IconsBatch)
                {
                    var sound = engine.IconModel.GetIconSound(index.DrawableIndex);
                    if (sound != null)
                    {
                        return sound;
                    }
                }
            }
            return null;
        }

        protected override AbstractIntervalAction Build()
        {
            // The chosen sound may be null and is passed to both sound actions as is.
            return new SequenceInterval(new PlaySoundAction(_sound), CreateLineAnimation(), new StopSoundAction(_sound));
        }
    }
}
