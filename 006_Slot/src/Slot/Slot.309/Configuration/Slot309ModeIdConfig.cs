/*
 * Holds the mode id that marks super free spins.
 */
namespace TelmeRia.Slot.Slot.Slot309
{
    public class Slot309ModeIdConfig
    {
        public int SuperFreeSpinsModeId { get; set; }
    }
}
