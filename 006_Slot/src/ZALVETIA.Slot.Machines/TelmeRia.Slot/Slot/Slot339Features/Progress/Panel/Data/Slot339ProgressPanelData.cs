/*
 * Plain holder for the progress panel's current progress and progress size.
 */
namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data
{
    public class Slot339ProgressPanelData
    {
        public int CurrentProgress { get; set; }
        public int ProgressSize { get; set; }
    }
}
