/*
 * Reuses the Slot137 scatter line action unchanged except for the all-lines blink step. That step
 * is replaced with the Slot305 blink, which highlights each winning icon once. All constructor
 * arguments go straight to the base.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.Common.Basic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot305.Animations.Actions
{
    internal class Slot305ScatterLineAction : Slot137ScatterLineAction
    {
        public Slot305ScatterLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, Core.Lines.ILineModel lineModel, Core.ReelsSceneObjects.IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons) : 
            base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
        {
        }
        
        /// <summary>
        /// Passes the base's engine, win lines, config, view reels and win sound through, with the
        /// animation name fixed to "repeated".
        /// </summary>
        protected override AbstractIntervalAction AllLinesBlinkAction()
        {
            return new Slot305AllLinesBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, "repeated", ViewReels, WinSound);
        }
    }
}
