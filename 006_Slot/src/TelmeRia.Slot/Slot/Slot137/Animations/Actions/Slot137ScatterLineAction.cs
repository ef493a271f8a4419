/*
 * Uses the scatter line animation for game 137, changing only the all-lines blink to the game's
 * own action, which is built from the engine, the coloring lines, the line renderer and the spin
 * config.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    internal class Slot137ScatterLineAction : ScatterLineAction
    {
        public Slot137ScatterLineAction(ReelEngine engine,
            List<List<int>> viewReels, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, string animation, SoundPlayerNode winLinesSound,
            SoundPlayerNode spinSound, IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound,
                scatterIcons)
        {
        }

        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            // Built the same way as the blink in this game's regular and free-spin line actions.
            return new Slot137AllLinesBlinkAction(Engine, GetColoringLines(), LineRenderer, Config);
        }
    }
}
