/*
 * Gives every engine index the same random-icon function, Slot283IconCorrector.CorrectionFunc; the
 * index argument is not used.
 */
using TelmeRia.Slot.MultiEngine;
using System;


namespace TelmeRia.Slot.Slot.Slot283
{
    internal class Slot283MultiEngineIconEnumeratorComponent: MultiEngineIconEnumeratorComponent
    {
        private readonly Slot283IconCorrector _iconCorrector;

        public Slot283MultiEngineIconEnumeratorComponent(Slot283IconCorrector iconCorrector)
        {
            _iconCorrector = iconCorrector;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            return new Func<int, int>(_iconCorrector.CorrectionFunc);
        }
    }
}
