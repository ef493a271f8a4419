/*
 * Progress settings, with ProgressId defaulting to 5 and SmoothAnimDuration to 1000.
 */
namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    public class Slot307ProgressConfig
    {
        public int ProgressId { get; set; } = 5;
        public int SmoothAnimDuration { get; set; } = 1000;
    }
}
