/*
 * Supplies default IFrenzyConfig values; EngineIndex stays zero, and every property can be
 * overwritten through its setter.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Config
{
    public class DefaultFrenzyConfig : IFrenzyConfig
    {
        public int EngineIndex { get; set; }
        public int SlotModeId { get; set; } = 1;
        public int TriggerIconId { get; set; } = 12;
        public int EndFrenzyDelay { get; set; } = 2000;
    }
}
