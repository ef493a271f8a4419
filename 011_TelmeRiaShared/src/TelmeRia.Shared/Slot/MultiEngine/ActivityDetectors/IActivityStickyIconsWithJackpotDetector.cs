/*
 * Adds lookups of the new sticky jackpot index from two responses and of the previous one from one
 * response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors;

public interface IActivityStickyIconsWithJackpotDetector : IActivityEngineDetector
{
    int GetNewStickyJackpotIndex(SpinResponse current, SpinResponse previous);

    int GetPreviousStickyJackpotIndex(SpinResponse previous);
}
