/*
 * Splits an int reel number into an engine index and a reel index, and combines an engine index
 * and a reel index back into one int.
 */
namespace TelmeRia.Shared.Slot.Components.MultiEngineHelper
{
    public interface IEngineHelper
    {
        int GetEngineIndex(int reel);

        int GetReelIndex(int reel);

        int GetResponseReelIndex(int engineIndex, int reelIndex);
    }
}
