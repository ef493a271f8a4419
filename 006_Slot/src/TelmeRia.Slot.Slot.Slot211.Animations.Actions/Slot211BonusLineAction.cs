/*
 * Bonus-line action that reuses its base's setup and only replaces the animation it builds.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot179.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot211.Animations.Actions
{
    internal class Slot211BonusLineAction : Slot179BonusLineAction
    {
        public Slot211BonusLineAction(ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            SoundPlayerNode winSound,
            List<int> bonusIcons) :
            base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winSound, bonusIcons)
        {
        }

        /// <summary>
        /// Runs the steps in series: start the win sound, blink all lines, then stop the sound. The
        /// sound therefore lasts exactly as long as the blink, and moving the stop earlier would
        /// cut it short.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            return new SeriesAction(new List<AbstractIntervalAction>
            {
                new PlaySoundAction(WinSound),
                AllLinesBlinkAction(),
                new StopSoundAction(WinSound)
            });
        }
    }
}
