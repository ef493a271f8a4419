/*
 * Plain settable Slot408 grid parameters, filled by Slot408MainConfig.Load from the "ParamsConfig"
 * section.
 */
namespace TelmeRia.Slot.Slot.Slot408.Configs
{
    public class Slot408ParamsConfig
    {
        public int LineCount { get; set; }
        public int ReelCount { get; set; }
        public int RegularEngineIndex { get; set; }
        public int LinesCount { get; set; }
    }
}
