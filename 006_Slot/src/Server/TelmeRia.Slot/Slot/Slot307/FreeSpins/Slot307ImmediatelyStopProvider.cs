/*
 * Holds the action used to wait for the reels to stop. WaitForStopAction is null until
 * SetStopAction runs, and each call replaces it with a new WaitForSlotStop bound to the reel
 * engine.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307ImmediatelyStopProvider : IImmediatelyStopProvider
    {
        private readonly IReelEngine _reelEngine;
        
        public AbstractIntervalAction WaitForStopAction { get; private set; }


        public Slot307ImmediatelyStopProvider(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public void SetStopAction()
        {
            WaitForStopAction = new WaitForSlotStop(_reelEngine);
        }
    }
}
