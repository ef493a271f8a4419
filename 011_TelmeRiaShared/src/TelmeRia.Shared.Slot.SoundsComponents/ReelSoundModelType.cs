/*
 * String keys for the regular and free-spins reel sound models; the values differ from the
 * constant names.
 */
namespace TelmeRia.Shared.Slot.SoundsComponents
{
    public static class ReelSoundModelType
    {
        public const string Regular = "RegularSounds";
        public const string FreeSpin = "FreeSpinsSounds";
    }
}
