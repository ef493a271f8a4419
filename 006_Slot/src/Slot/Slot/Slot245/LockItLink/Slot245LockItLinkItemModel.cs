/*
 * Holds one lock-it-link prize: a jackpot id, its base win amount and the multiplier item applied
 * to it.
 */
using Slots.Common.API.Model.Machine;
using System.Runtime.CompilerServices;

namespace TelmeRia.Slot.Slot.Slot245.LockItLink
{
    public class Slot245LockItLinkItemModel
    {
        private readonly int _jackpotId;
        public int JackpotId => _jackpotId;
        public MultiplierItem JackpotMultiplier { get; }
        private readonly long _jackpotWinAmount;
        /// <summary>
        /// Multiplied value: a base of 1000 with multiplier 5 gives 5000. Win returns the base
        /// alone.
        /// </summary>
        public long TotalWin => _jackpotWinAmount * JackpotMultiplier.Multiplier;
        public long Win => _jackpotWinAmount;

        public Slot245LockItLinkItemModel(int jackpotId, long jackpotWinAmount, MultiplierItem jackpotMultiplier)
        {
            _jackpotId = jackpotId;
            _jackpotWinAmount = jackpotWinAmount;
            JackpotMultiplier = jackpotMultiplier;
        }
    }
}
