/*
 * Immutable data for one jackpot popup: the jackpot id used to pick the popup type, a multiplier
 * and the win amount.
 */
namespace TelmeRia.Shared.Popups.Jackpot.Data
{
    public class JackpotPopupDto
    {
        public int Multiplier { get; }
        public long WinAmount { get; }
        public int JackpotId { get; }

        public JackpotPopupDto(int jackpotId, int multiplier, long winAmount)
        {
            JackpotId = jackpotId;
            Multiplier = multiplier;
            WinAmount = winAmount;
        }
    }
}
