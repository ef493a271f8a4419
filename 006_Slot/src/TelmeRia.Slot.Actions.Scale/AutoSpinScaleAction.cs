using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>The win of an auto spin with the scale effect: every win line at once, with the win sound, and the spins go on.</summary>
    internal class AutoSpinScaleAction : BaseWinScaleAction
    {
        public AutoSpinScaleAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, SoundPlayerNode winSound, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winSound, objectToScale)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new SequenceInterval(new PlaySoundAction(WinSound), AllLineBlinkAction(), new StopSoundAction(WinSound));
        }

        protected virtual AbstractIntervalAction AllLineBlinkAction()
        {
            return new AllScaleBlinkAction(Engine, WinLines, ViewReels, Config, WinSound, ObjectToScale);
        }
    }
}
