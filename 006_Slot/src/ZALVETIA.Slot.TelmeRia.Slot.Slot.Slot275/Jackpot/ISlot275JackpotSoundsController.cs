/*
 * Plays the jackpot icon sound and the anticipation sound.
 */
namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    public interface ISlot275JackpotSoundsController
    {
        void PlayJackpotIconSound();
        void PlayAnticipationSound();
    }
}
