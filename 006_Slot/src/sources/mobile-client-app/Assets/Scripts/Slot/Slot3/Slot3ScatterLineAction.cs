/*
 * Scatter line action whose per-line step first runs the base class's sound-and-blink action for
 * an item and then repeats a plain blink of the same item. Items without icons produce a
 * zero-length empty action instead.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3ScatterLineAction : ScatterLineAction
    {
        public Slot3ScatterLineAction(
            ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
            :
            base(
                engine,
                viewReels,
                winLines,
                lineModel,
                lineRenderer,
                config,
                animation,
                winLinesSound,
                spinSound,
                scatterIcons)
        {
        }

        protected override AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            // An empty IconsBatch leaves nothing to highlight. The zero-duration action lets the
            // enclosing sequence move on at once.
            if (animationItem.IconsBatch.Count > 0)
            {
                var action = new SingleLineBlinkAction(
                    Engine,
                    WinLines,
                    LineModel,
                    LineRenderer,
                    Config,
                    Animation,
                    animationItem);

                // Order matters here. The base action, which carries the sound, runs first. After
                // that, RepeatInterval repeats the blink action, which is built without a sound
                // argument.
                return new SequenceInterval(
                    base.CreateSingleLineSoundBlinkAction(animationItem),
                    new RepeatInterval(action));
            }

            return new EmptyIntervalAction(0);
        }
    }
}
