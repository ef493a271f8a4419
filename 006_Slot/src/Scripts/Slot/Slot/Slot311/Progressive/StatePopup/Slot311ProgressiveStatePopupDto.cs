/*
 * Carries the popup's values: the final puzzle's picks and multiplier, the point, the progress
 * within it and its size.
 */
namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public class Slot311ProgressiveStatePopupDto
    {
        //final puzzle data
        public int FinalPicks { get; set; }
        public int Multiplier { get; set; }

        //progress data
        public int CurrentPoint { get; set; }
        public int CurrentProgress { get; set; }
        public int ProgressSize { get; set; }
    }
}
