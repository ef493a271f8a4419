/*
 * Blinks the line renderer for game 137 by repeating a fade-in from 0 to 255 followed by a
 * fade-out back to 0.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;

namespace TelmeRia.Slot.Slot.Slot137.Animations.Actions
{
    /// <summary>
    /// Мигание линий для игры 137
    /// </summary>
    internal class Slot137LineBlinkAction : LineBlinkAction
    {
        public Slot137LineBlinkAction(IReelsLinesObject renderer, float duration, int iterations, bool fade = false)
            : base(renderer, duration, iterations, fade)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            var showAction = CreateInterpolateAction(0, 255);
            var hideAction = CreateInterpolateAction(255, 0);
            var sequence = new SequenceInterval(showAction, hideAction);
            // Each iteration is one full show and hide; with 3 iterations the lines appear and
            // disappear three times, ending hidden.
            return new RepeatInterval(sequence, _iterations);
        }
    }
}
