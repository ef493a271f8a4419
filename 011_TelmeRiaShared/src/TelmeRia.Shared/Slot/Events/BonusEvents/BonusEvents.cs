namespace TelmeRia.Shared.Slot.Events.BonusEvents
{
    // A jackpot of the slot's jackpot panel was won in a bonus.
    public class JackpotWin
    {
        public int JackpotId { get; }
        public long WinAmount { get; }

        public JackpotWin(int jackpotId, long winAmount = 0)
        {
            JackpotId = jackpotId;
            WinAmount = winAmount;
        }
    }

    // The social (communal) jackpot was won in a bonus.
    public class SocialJackpotWin
    {
        public long WinAmount { get; }
        public SocialJackpotWin(long winAmount) { WinAmount = winAmount; }
    }
}
