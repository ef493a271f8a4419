/*
 * Pairs a double total bet with an integer multiplier.
 */
using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class TotalBetMultiplierItem
    {
        public double totalBet { get; set; }
        public int multiplier { get; set; }
    }
}
