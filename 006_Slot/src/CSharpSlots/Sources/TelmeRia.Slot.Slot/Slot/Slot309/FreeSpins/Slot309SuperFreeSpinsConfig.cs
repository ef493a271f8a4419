/*
 * Holds the row index used to pick one entity per reel.
 */
namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    public class Slot309SuperFreeSpinsConfig
    {
        public int MiddleLineIndex { get; set; }
    }
}
