/*
 * Builds the free-spin win presentation on a scaled scene node. With no win lines it only waits
 * for the configured no-win delay; otherwise it plays the win sound, runs one blink of all win
 * lines together, then stops that sound. Subclasses can swap the all-lines step through the
 * virtual hook.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class FreeSpinScaleAction : BaseWinScaleAction
    {
        public FreeSpinScaleAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, SoundPlayerNode winSound, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winSound, objectToScale) { }

        protected override AbstractIntervalAction Build()
        {
            // The cast gives both branches of the conditional a common type; the delay is the only
            // step when nothing won.
            return WinLines.Count == 0
                ? (AbstractIntervalAction)new DelayAction(Config.NoWinDelay)
                : new SequenceInterval(new PlaySoundAction(WinSound), AllLineBlinkAction(WinLines), new StopSoundAction(WinSound));
        }

        protected virtual AbstractIntervalAction AllLineBlinkAction(List<Line> lines)
        {
            return new AllScaleBlinkAction(Engine, lines, ViewReels, Config, WinSound, ObjectToScale);
        }
    }
}
