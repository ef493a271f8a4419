/*
 * Progression defaults: ProgressId chooses the progress value that the footer compares with
 * ProgressMax.
 */
namespace TelmeRia.Slot.Slot.Slot308.Config
{
    class Slot308ProgressionConfig
    {
        public int ProgressMax { get; set; } = 15;

        public int ProgressId { get; set; } = 4;

        public int UpdateAnimationDuration { get; set; } = 1500;
    }
}
