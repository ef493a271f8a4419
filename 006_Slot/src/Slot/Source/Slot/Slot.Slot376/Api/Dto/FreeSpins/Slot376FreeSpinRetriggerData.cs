/*
 * Holds two free-spin mode numbers: the current mode and the retrigger mode.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376FreeSpinRetriggerData
    {
        public int CurrentFsMode { get; set; }
        public int RetriggerFsMode { get; set; }
    }
}
