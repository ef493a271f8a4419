/*
 * Plain data for one respin setup: its id, mode name, engine mode and double-grid flag.
 */
namespace TelmeRia.Slot.Slot.Slot366.Model.ReSpin
{
    public class Slot366RespinData
    {
        public int Id { get; set; }
        public string Mode { get; set; }
        public int EngineMode { get; set; }
        public bool IsDoubleGridMode { get; set; }
    }
}
