namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// The modes of a multi-engine slot that a slot switcher switches between (ISlotSwitcher.Switch): the regular game's
    /// engine and the free spins' engine.
    /// </summary>
    public static class MachineType
    {
        public const int Regular = 0;
        public const int FreeSpin = 1;
    }
}
