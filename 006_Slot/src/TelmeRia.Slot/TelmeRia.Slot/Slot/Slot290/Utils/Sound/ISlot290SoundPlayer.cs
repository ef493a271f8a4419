/*
 * Plays one sound; the sound is chosen by the implementation.
 */
namespace TelmeRia.Slot.Slot.Slot290.Utils.Sound
{
    public interface ISlot290SoundPlayer
    {
        void PlaySound();
    }
}
