/*
 * Maps the server's scatter mini game message field by field onto the slot's scatter response,
 * turning each feature entry into a scatter info in the same order and leaving no list null.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.ReelNetAPI.Providers
{
    /// <summary>
    /// Reads the server's scatter mini game answer (<see cref="ScatterMiniGameMessage"/>) into the slot's
    /// <see cref="ScatterResponse"/>: the choices (free spins, respins, multipliers, bonus), the chosen one, the wins.
    /// </summary>
    public class ScatterGameResponseProvider : IProvider<ScatterMiniGameMessage, ScatterResponse>
    {
        /// <summary>
        /// Virtual, so a derived provider can replace the whole mapping; the win type goes through
        /// the spin provider's parser, so an empty or unrecognised text gives ExtraWinType.None.
        /// </summary>
        public virtual ScatterResponse ConvertObject(ScatterMiniGameMessage obj)
        {
            // A missing features or possible wins list becomes an empty one; the possible wins are
            // copied into a new list, so the response does not share that list with the message.
            return new ScatterResponse
            {
                ScatterInfos = obj.fatures?.Select(ConvertInfo).ToList() ?? new List<ScatterInfo>(),
                Choose = obj.choose,
                InnerChoice = obj.innerChoice,
                PossibleWins = obj.possibleWins != null ? new List<long>(obj.possibleWins) : new List<long>(),
                TotalWin = (long)obj.totalWin,
                ProgressivePrize = (long)obj.progressivePrizePool,
                JackpotWon = obj.jackPotWon,
                WinType = SpinResponseProvider.ParseWinType(obj.winType),
                AverageBet = obj.averageBet,
                ProceedEvaluation = obj.proceedEvaluation
            };
        }

        /// <summary>
        /// Called once per feature entry by the Select above; the progressive multiplier is
        /// narrowed to int.
        /// </summary>
        private static ScatterInfo ConvertInfo(ScatterMiniGameFeatures feature)
        {
            return new ScatterInfo
            {
                Id = feature.id,
                FreeSpinCount = feature.freeSpins,
                FreeSpinsMultiplier = feature.freeSpinsMultiplier,
                BetMultiplier = feature.betMultiplier,
                ReSpinCount = feature.reSpins,
                ProgressiveMultiplier = (int)feature.progressiveMultiplier,
                Bonus = feature.bonus,
                ActiveGameZones = feature.activeGameZones
            };
        }
    }
}
