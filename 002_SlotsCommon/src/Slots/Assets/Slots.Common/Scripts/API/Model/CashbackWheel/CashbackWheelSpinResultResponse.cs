/*
 * Cashback wheel spin outcome for a user: win amount, multiplier, resulting reward, a Guid result
 * id and a status string.
 */
using System;

namespace Slots.Common.API.Model.CashbackWheel
{
    public class CashbackWheelSpinResultResponse
    {
        public long UserId { get; set; }
        public long WinAmount { get; set; }
        public double Multiplier { get; set; }
        public long RewardAmount { get; set; }
        public Guid ResultId { get; set; }
        public string Status { get; set; }
    }
}
