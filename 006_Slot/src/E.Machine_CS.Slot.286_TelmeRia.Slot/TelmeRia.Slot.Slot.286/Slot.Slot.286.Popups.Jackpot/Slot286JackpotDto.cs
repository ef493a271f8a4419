/*
 * Immutable holder for the jackpot index passed from the popup manager to the popup controller.
 */
namespace TelmeRia.Slot.Slot.Slot286.Popups.Jackpot
{
    public class Slot286JackpotDto
    {
        public int JackpotMode { get; }

        public Slot286JackpotDto(int jackpotMode)
        {
            JackpotMode = jackpotMode;
        }
    }
}
