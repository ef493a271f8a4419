namespace TelmeRia.Slot.SlotCommon.Slot171
{
    /// <summary>The events slot 171 sends through the event aggregator.</summary>
    public static class Slot171Events
    {
        /// <summary>The bonus reached the jackpot of the given id.</summary>
        public class BonusJackpotChange
        {
            public BonusJackpotChange(int jackpotId)
            {
                JackpotId = jackpotId;
            }

            public int JackpotId { get; }
        }

        /// <summary>The bonus won the jackpot of the given id.</summary>
        public class BonusJackpotWin
        {
            public BonusJackpotWin(int jackpotId)
            {
                JackpotId = jackpotId;
            }

            public int JackpotId { get; }
        }
    }
}
