namespace TelmeRia.Slot.Slot.Slot290.Config.Switcher
{
    /// <summary>
    /// The slot modes of slot 290: the regular and the respins engines.
    /// </summary>
    public class Slot290SwitcherConfig
    {
        public int RegularEngineIndex { get; set; } = 0;
        public int ReSpinsEngineIndex { get; set; } = 1;
    }
}
