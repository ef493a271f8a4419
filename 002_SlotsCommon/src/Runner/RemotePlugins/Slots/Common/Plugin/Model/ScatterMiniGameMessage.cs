/*
 * Bonus-level response for the scatter mini-game, adding the choice made, the possible wins,
 * per-option features in fatures, the progressive prize pool, and flags for a jackpot win and
 * continued evaluation.
 */
using System.Collections.Generic;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.ScatterMiniGameMessage")]
    public class ScatterMiniGameMessage : BonusLevelResponse
    {
        public int choose { get; set; }
        public List<long> possibleWins { get; set; }
        public List<ScatterMiniGameFeatures> fatures { get; set; }
        public double progressivePrizePool { get; set; }
        public bool jackPotWon { get; set; }
        public bool proceedEvaluation { get; set; }
        public int innerChoice { get; set; }
    }
}
