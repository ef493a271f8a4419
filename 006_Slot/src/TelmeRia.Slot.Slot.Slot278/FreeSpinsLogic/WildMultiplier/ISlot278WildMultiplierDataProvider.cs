/*
 * Returns the wild multiplier value for a given reel id.
 */
namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public interface ISlot278WildMultiplierDataProvider
    {
        int GetMultiplier(int reelId);
    }
}
