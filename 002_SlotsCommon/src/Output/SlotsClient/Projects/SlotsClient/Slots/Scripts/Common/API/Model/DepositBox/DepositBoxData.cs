/*
 * Serializable holder for a deposit box's coins, cap and owning user id.
 */
using System;

namespace Slots.Common.API.Model.DepositBox
{
    [Serializable]
    public class DepositBoxData
    {
        public double Coins { get; set; }
        public double Cap { get; set; }
        public long UserId { get; set; }
    }
}
