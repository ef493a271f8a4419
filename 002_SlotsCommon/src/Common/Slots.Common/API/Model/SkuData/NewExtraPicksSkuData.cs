/*
 * Extra picks payload tagged with a game type; SkuAmount is an alias for PickAmount, converted
 * through Convert.ToInt32.
 */
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class NewExtraPicksSkuData : IAmountSkuData
    {
        public int PickAmount { get; set; }
        public string GameType { get; set; }
        public long SkuAmount { get => PickAmount; set => PickAmount = Convert.ToInt32(value); }
    }
}
