/*
 * Builds the action that waits for the slot to stop, using the first active reel engine.
 * WaitForStopAction stays unset until SetStopAction is called.
 */
using System.Linq;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot309
{
    public class Slot309ImmediatelyStopProvider : IImmediatelyStopProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public AbstractIntervalAction WaitForStopAction { get; private set; }

        public Slot309ImmediatelyStopProvider(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        public void SetStopAction()
        {
            // Picks the first engine whose Active flag is set at call time, so a later call can
            // target a different engine.
            var reelEngine = _multiReelEngine.ReelEngines.First(i => i.Active);
            WaitForStopAction = new WaitForSlotStop(reelEngine);
        }
    }
}
