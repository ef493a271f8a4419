/*
 * Kite sizes 0, 2 and 4; casting 1 or 3 yields a value that no member names.
 */
namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider
{
    public enum Slot322KiteSize
    {
        Small = 0,
        Medium = 2,
        Large = 4,
    }
}
