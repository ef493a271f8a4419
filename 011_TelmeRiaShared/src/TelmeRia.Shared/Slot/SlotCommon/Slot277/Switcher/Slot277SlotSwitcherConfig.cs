namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher
{
    /// <summary>
    /// How slot 277 (and the slots built on it) switches between its regular slot and its free spins slot: their
    /// engines, the slot objects in the scene and the background's states.
    /// </summary>
    public class Slot277SlotSwitcherConfig
    {
        public int RegularEngineIndex { get; set; }
        public int FreeSpinsEngineIndex { get; set; } = 1;

        public string SlotObjectNamePattern { get; set; }

        public string BackgroundStatesHolderName { get; set; } = "background";
        public string BackgroundDefaultState { get; set; } = "default";
        public string BackgroundFreeSpinState { get; set; } = "fs";
    }
}
