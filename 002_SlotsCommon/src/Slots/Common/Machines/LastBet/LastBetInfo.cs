namespace Slots.Common.Machines.LastBet
{
    /// <summary>
    /// The bet a machine starts with, from the user's last play: the bet feature's id, or the bet's value where
    /// the machine's bets have no such feature.
    /// </summary>
    public class LastBetInfo
    {
        public int? BetId { get; set; }

        public long? BetValue { get; set; }
    }
}
