namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    /// <summary>
    /// The slot modes of slot 278: the regular and the respins engines.
    /// </summary>
    public class Slot278SlotSwitcherConfig
    {
        public int RegularEngineIndex { get; set; } = 0;

        public int ReSpinsEngineIndex { get; set; } = 1;
    }
}
