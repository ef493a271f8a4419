/*
 * Combines several random-feature processors into one processor whose animation plays each of them
 * in turn. Callers see the composite through the same ISlot231RandomFeatureProcessor interface as
 * a single processor.
 */
using TelmeRia.Slot.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231RandomComposite : ISlot231RandomFeatureProcessor
    {
        /// <summary>
        /// Gap inserted after each processor's animation, passed to DelayAction as it stands.
        /// </summary>
        private const int ProcessorsDelay = 400;
        private readonly ISlot231RandomFeatureProcessor[] _processors;

        public Slot231RandomComposite(params ISlot231RandomFeatureProcessor[] processors)
        {
            _processors = processors;
        }
        /// <summary>
        /// Builds a fresh series on every call, pairing each processor's action with a delay. With
        /// two processors the series is A, delay, B, delay, so a delay also follows the last one.
        /// With no processors the series is empty.
        /// </summary>
        public AbstractIntervalAction ShowFeature()
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var processor in _processors)
            {
                actions.Add(processor.ShowFeature());
                actions.Add(new DelayAction(ProcessorsDelay));
            }

            return new SeriesAction(actions);
        }
    }
}
