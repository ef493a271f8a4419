/*
 * Bonus room kinds with explicit underlying values 21, 20 and 0.
 */
namespace TelmeRia.Slot.Slot.Slot277.ResponseProvider
{
    public enum Slot277BonusTypes
    {
        SuperBonusRoom = 21,
        JackpotBonusRoom = 20,
        FreeSpinsBonusRoom = 0
    }
}
