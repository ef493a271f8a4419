using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// The respins of slot 178 and the slots built on it: active while the response is in respins (the last one
    /// included); the slot is full when every one of its cells (the count given: 20, five reels of four rows) holds an
    /// icon other than the empty one.
    /// </summary>
    public class Slot178ReSpinsActivityEngineDetector : ReSpinsActivityEngineDetector
    {
        private readonly int _cellsCount;

        public Slot178ReSpinsActivityEngineDetector(int cellsCount)
        {
            _cellsCount = cellsCount;
        }

        public bool IsFullSlot(SpinResponse response)
        {
            return response.ViewReels.Sum(reel => reel.Count(icon => icon != Slot178Constants.EmptyIcon)) >= _cellsCount;
        }
    }
}
