namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System.Collections.Generic;

    /// <summary>
    /// What the slot 309 progressive popup shows: the average bet, the state and win amount of each jackpot item,
    /// the item won (and whether it is the top jackpot), and the timings of the random character animation.
    /// </summary>
    public class Slot309ProgressiveDto
    {
        public double AverageBet { get; set; }
        public IDictionary<int, int> AdditionalItemStates { get; set; } = new Dictionary<int, int>();
        public IDictionary<int, long> JackpotItemsWinAmounts { get; set; } = new Dictionary<int, long>();

        public bool IsJackpot { get; set; }
        public bool IsTopJackpotWin { get; set; }
        public bool IsUserRequest { get; set; }
        public int WinItemId { get; set; }
        public int ItemDefaultStateId { get; set; }
        public string StateName { get; set; }

        /// <summary>How long (ms) the random character animation runs, by the number of items it picks from.</summary>
        public IDictionary<int, int> RandomChoiceAnimationDuration { get; set; } = new Dictionary<int, int>();

        /// <summary>How often (ms) the random character animation changes the item.</summary>
        public int ItemChangeFrequencyDuration { get; set; }
    }
}
