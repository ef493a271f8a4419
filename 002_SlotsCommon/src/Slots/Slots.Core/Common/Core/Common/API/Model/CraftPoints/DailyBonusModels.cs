/*
 * Daily bonus data: segments with a weight, a string value and a win amount, plus a maximum amount
 * and a special multiplier flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.DailyBonus
{
    public class DailyBonusInfoResponse
    {
        public List<DailyBonusSegment> Segments { get; set; }
        public long MaxAmount { get; set; }
        public bool SpecialMultiplier { get; set; }
    }

    public class DailyBonusSegment
    {
        public int Id { get; set; }
        public double Weight { get; set; }
        public string Value { get; set; }
        public long WinAmount { get; set; }

        /// <summary>
        /// Shows only Id and WinAmount, for example "Id: 3, WinAmount: 500", leaving out Weight and
        /// Value.
        /// </summary>
        public override string ToString()
        {
            return $"Id: {Id}, WinAmount: {WinAmount}";
        }
    }
}
