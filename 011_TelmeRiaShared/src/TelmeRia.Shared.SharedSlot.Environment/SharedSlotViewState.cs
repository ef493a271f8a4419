/*
 * Three view states with implicit values 0 to 2: two blocked states, then Clear.
 */
namespace TelmeRia.Shared.SharedSlot.Environment
{
    public enum SharedSlotViewState
    {
        BlockedByExternalPopup,
        BlockedByMachinePopup,
        Clear
    }
}
