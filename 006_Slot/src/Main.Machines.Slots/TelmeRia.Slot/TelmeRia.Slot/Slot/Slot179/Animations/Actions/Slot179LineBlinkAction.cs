/*
 * Per-line blink for Slot179, built as an alpha ramp up and back down that repeats a set number of
 * times.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot179.Animations.Actions
{
    internal class Slot179LineBlinkAction : LineBlinkAction
    {
        public Slot179LineBlinkAction(IReelsLinesObject renderer, float duration, int iterations, bool fade = false) :
            base(renderer, duration, iterations, fade)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            var incAlpha = CreateInterpolateAction(0, 255);
            var decAlpha = CreateInterpolateAction(255, 0);
            // One cycle takes alpha from 0 to 255 and then from 255 to 0, and RepeatInterval runs
            // it _iterations times. For example, the 1 passed by Slot179AllLinesBlinkAction gives
            // a single flash.
            return new RepeatInterval(new SequenceInterval(incAlpha, decAlpha), _iterations);
        }
    }
}
