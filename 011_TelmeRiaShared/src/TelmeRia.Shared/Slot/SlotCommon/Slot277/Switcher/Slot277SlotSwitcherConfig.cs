namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher
{
    /// <summary>
    /// The slot modes of slot 277: the regular and free spins engines, the slot objects' name pattern (formatted with
    /// the engine index), and the background states.
    /// </summary>
    public class Slot277SlotSwitcherConfig
    {
        public int RegularEngineIndex { get; set; }

        public int FreeSpinsEngineIndex { get; set; } = 1;

        public string SlotObjectNamePattern { get; set; }

        public string BackgroundStatesHolderName { get; set; }

        public string BackgroundDefaultState { get; set; }

        public string BackgroundFreeSpinState { get; set; }
    }
}
