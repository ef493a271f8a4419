/*
 * Data holders for extra pick balances: a base type whose balance only subclasses can set, a
 * balance model split by pick type, and an immutable per-type entry with an amount and a cap.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.ExtraPick;

namespace ZALVETIA.Common.AccumulationBarPanel.Dto
{
    public class ExtraPickBalanceHolderBase
    {
        public ExtraPickBalanceModel ExtraPickBalance { get; protected set; }
    }

    public class ExtraPickBalanceModel
    {
        public ExtraPickModel PurchasedExtraPickModel { get; }
        public ExtraPickModel FreeExtraPickModel { get; }
        public ExtraPickModel AccumulatedExtraPickModel { get; }
        public int TotalExtraPicksCount { get; }

        /// <summary>
        /// Takes the first entry of each type and substitutes a zero-amount entry when a type is
        /// missing, so the three properties are never null; a null list throws from LINQ.
        /// </summary>
        public ExtraPickBalanceModel(List<ExtraPickModel> extraPickModelAsync)
        {
            PurchasedExtraPickModel = extraPickModelAsync.FirstOrDefault(p => p.Type == ExtraPicksType.PURCHASED) ?? new ExtraPickModel(ExtraPicksType.PURCHASED, 0, 0);
            FreeExtraPickModel = extraPickModelAsync.FirstOrDefault(p => p.Type == ExtraPicksType.FREE) ?? new ExtraPickModel(ExtraPicksType.FREE, 0, 0);
            AccumulatedExtraPickModel = extraPickModelAsync.FirstOrDefault(p => p.Type == ExtraPicksType.ACCUMULATED) ?? new ExtraPickModel(ExtraPicksType.ACCUMULATED, 0, 0);
            // The total sums every entry in the list, duplicates included, e.g. purchased 2 and
            // free 3 give 5.
            TotalExtraPicksCount = extraPickModelAsync.Sum(e => e.Amount);
        }
    }

    public class ExtraPickModel
    {
        public ExtraPicksType Type { get; }
        public int Amount { get; }
        public int Cap { get; }

        public ExtraPickModel(ExtraPicksType type, int amount, int? cap)
        {
            Type = type;
            Amount = amount;
            // A null cap leaves Cap at its default of 0.
            if (cap != null)
            {
                Cap = cap.Value;
            }
        }
    }
}
