/*
 * Plain data for one respin counter: its id, name, count, and its active and reset flags.
 */
namespace TelmeRia.Slot.Slot.Slot336.Model.ReSpin
{
    public class Slot336ReSpinCounterModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public bool IsActive { get; set; }
        public bool Reset { get; set; }
    }
}
