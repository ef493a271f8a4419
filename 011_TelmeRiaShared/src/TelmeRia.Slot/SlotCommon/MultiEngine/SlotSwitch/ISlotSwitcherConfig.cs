/*
 * Mode numbers for the regular, free-spin and respin slot states.
 */
namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotSwitcherConfig
{
    int RegularSlotMode { get; }

    int FreeSpinSlotMode { get; }

    int RespinSlotMode { get; }
}
