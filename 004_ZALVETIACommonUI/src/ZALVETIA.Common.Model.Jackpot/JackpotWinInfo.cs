namespace ZALVETIA.Common.Model.Jackpot
{
    /// <summary>
    /// One result of the jackpot wheel: its multiplier type, the value it multiplies and the amount won.
    /// </summary>
    public class JackpotWinInfo
    {
        public JackpotWinType WinType { get; set; }

        public long WinValue { get; set; }

        public long WinAmount { get; set; }

        /// <summary>The wheel sector's label, e.g. "JP" or "x10".</summary>
        public string WinLable => WinType.ToString();
    }
}
