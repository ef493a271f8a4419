/*
 * Applies the counter update and the UI reset to every wrapped counter controller, so one call
 * refreshes all bonus reel counters together.
 */
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356BonusReelCounterAggregationController
    {
        private readonly Slot356BonusReelCounterController[] _counterControllers;

        public Slot356BonusReelCounterAggregationController(params Slot356BonusReelCounterController[] counterControllers)
        {
            // The params array is stored as given.
            _counterControllers = counterControllers;
        }

        public void UpdateCounter()
        {
            _counterControllers.ForEach(c => c.UpdateCounter());
        }

        public void ResetUi()
        {
            _counterControllers.ForEach(c => c.ResetUi());
        }
    }
}
