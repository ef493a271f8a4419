namespace Slots.Common.Machines.LastBet
{
    /// <summary>
    /// The bet a machine starts with: the feature (bet) id, or else the bet value, that the user played last;
    /// null where none is known.
    /// </summary>
    public class LastBetInfo
    {
        public LastBetInfo(int? betId, long? betValue)
        {
            BetId = betId;
            BetValue = betValue;
        }

        public int? BetId { get; }

        public long? BetValue { get; }
    }
}
