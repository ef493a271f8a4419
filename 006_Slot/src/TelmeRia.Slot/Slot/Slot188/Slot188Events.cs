namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>The events slot 188 sends through the event aggregator (beside Slot171Events).</summary>
    public static class Slot188Events
    {
        /// <summary>A won bingo jackpot has been shown: the jackpot panel goes back to its states.</summary>
        public class AfterJackpotWin
        {
        }
    }
}
