using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>The result of a scatter (pick) game: the choices, the one taken, and what could be and was won.</summary>
    public class ScatterResponse
    {
        public List<ScatterInfo> ScatterInfos { get; set; } = new List<ScatterInfo>();
        public int Choose { get; set; }
        public int InnerChoice { get; set; }
        public List<long> PossibleWins { get; set; } = new List<long>();
        public long TotalWin { get; set; }
        public long ProgressivePrize { get; set; }
        public bool JackpotWon { get; set; }
        public ScatterGameBoostItem ScatterGameBoost { get; set; }
        public ExtraWinType WinType { get; set; }
        public double AverageBet { get; set; }
        public bool ProceedEvaluation { get; set; }
    }
}
