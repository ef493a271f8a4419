/*
 * Data object holding a single settable FirstOpen flag.
 */
namespace TelmeRia.Shared.Slot.FirstOpen.Dto
{
    public class FirstOpenFeature
    {
        public bool FirstOpen { get; set; }
    }
}
