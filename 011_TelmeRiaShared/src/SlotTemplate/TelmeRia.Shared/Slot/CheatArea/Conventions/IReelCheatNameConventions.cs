/*
 * Maps an int reel index to a string through one lookup method.
 */
namespace TelmeRia.Shared.Slot.CheatArea.Conventions
{
    public interface IReelCheatNameConventions
    {
        string GetCheatForReel(int reelIndex);
    }
}
