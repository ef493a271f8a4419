/*
 * Empty message type used to request that the free spins background stop.
 */
namespace TelmeRia.Slot.Slot.Slot321.Sounds
{
    public class StopFreeSpinsBgSoundEvent
    {
    }
}
