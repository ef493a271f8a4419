using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The config of slot 137 (and the slots made on it): its slot modes and the delay after each respin counter update.
    /// </summary>
    public interface ISlot137Config : ISlotSwitcherConfig
    {
        int RespinCounterUpdateDelay { get; }
    }
}
