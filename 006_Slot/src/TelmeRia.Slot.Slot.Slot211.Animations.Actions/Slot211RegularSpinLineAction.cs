/*
 * A slot 211 regular-spin win line animation that behaves like slot 119's, except that the
 * all-lines blink is followed by the multiplier feature's immediate multiplier change. Every other
 * constructor argument is passed on to the base unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot119.Animations;
using TelmeRia.Slot.Slot.Slot196.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot211.Animations.Actions
{
    internal class Slot211RegularSpinLineAction : Slot119RegularSpinLineAction
    {
        /// <summary>
        /// Supplies the action that runs after the all-lines blink. The caller passes it in, so it
        /// must not be null when the blink is built.
        /// </summary>
        private readonly Slot211MultiplierFeatureComponent _multiplierFeatureComponent;

        public Slot211RegularSpinLineAction(ReelEngine engine,
            List<List<int>> viewReels,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            List<int> wildIndexes,
            List<int> bonusIndexes,
            List<int> scatterIndexes,
            SoundPlayerNode sound,
            Slot211MultiplierFeatureComponent multiplierFeatureComponent)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            _multiplierFeatureComponent = multiplierFeatureComponent;
        }

        /// <summary>
        /// SequenceInterval runs the base blink to its end before the multiplier change starts;
        /// isRepeating is passed on to the base unchanged.
        /// </summary>
        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            return new SequenceInterval(base.AllLineBlinkAction(isRepeating), _multiplierFeatureComponent.GetImmediatelyChangeMultiplierAction());
        }
    }
}
