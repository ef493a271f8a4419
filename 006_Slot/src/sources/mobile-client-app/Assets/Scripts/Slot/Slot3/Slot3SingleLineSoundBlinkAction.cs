/*
 * Chooses the sound for one winning line before it blinks. Wild icons on the line are checked
 * first, in the order of the wild list, and the first one with a sound is used. If none has a
 * sound, the first non-wild icon with a sound is used. The noSoundAction argument is ignored, and
 * null is passed to the base instead.
 */
using System.Linq;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3SingleLineSoundBlinkAction : SingleLineSoundBlinkAction
    {
        public Slot3SingleLineSoundBlinkAction(
            IReelEngine engine,
            IEnumerable<Line> winLines,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            AbstractIntervalAction noSoundAction,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation)
            :
            base(
                engine,
                winLines,
                animationData,
                wildIcons,
                null,
                lineModel,
                lineRenderer,
                config,
                animation)
        {
            // With an empty batch, Sound keeps whatever value the base constructor left.
            if (animationData.IconsBatch.Count > 0)
            {
                // The wild list is materialised once because it is walked here and used again in
                // Except below.
                var wildNumbers = wildIcons.ToList();
                // Вычисляем звук только исходя из иконок супер вайлдов
                foreach (var wildIcon in wildNumbers)
                {
                    // Only the first icon with that drawable index is examined. The sound depends
                    // only on the index, so duplicates make no difference.
                    var icon = animationData.IconsBatch.FirstOrDefault(p => p.DrawableIndex == wildIcon);
                    if (icon != null)
                    {
                        Sound = engine.IconModel.GetIconSound(icon.DrawableIndex);
                        if (Sound != null)
                        {
                            break;
                        }
                    }
                }

                // Если нет суперов или звука у них - выбираем любой звук не от wild
                if (Sound == null)
                {
                    // Except also drops duplicate indexes. For example, a batch with indexes 3, 3
                    // and 7 and wild 7 yields just 3, in first-seen order.
                    var exceptedIcons = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildNumbers).ToList();
                    if (exceptedIcons.Count > 0)
                    {
                        foreach (var exceptedIcon in exceptedIcons)
                        {
                            // If no remaining icon has a sound either, Sound stays null.
                            Sound = engine.IconModel.GetIconSound(exceptedIcon);
                            if (Sound != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
