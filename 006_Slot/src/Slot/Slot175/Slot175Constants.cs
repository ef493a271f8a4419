/*
 * Icon ids, plus the identifiers of the volcano frames container and its landing sound.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    internal class Slot175Constants
    {
        public const int ScatterIconId = 1;
        public const int VolcanoIconId = 13;
        public const int WildVolcanoIconId = 14;
        public const string VolcanoFramesContainerId = "volcano_frames";
        public const string VolcanoFrameLandingSoundId = "volcano_frame_landing";
    }
}
