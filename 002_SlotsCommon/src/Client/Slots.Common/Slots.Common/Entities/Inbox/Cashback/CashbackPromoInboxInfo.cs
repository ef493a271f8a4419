/*
 * Immutable cashback promo data in which the accumulated value, end date and name are optional and
 * default to null. The promo entity reads the value and end date only when the state is During.
 */
using System;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    public class CashbackPromoInboxInfo : ICashbackPromoInboxInfo
    {
        public string Name { get; }
        public CashbackType CashbackType { get; }
        public CashbackState CashbackState { get; }
        public long? AccumulatedValue { get; }
        public DateTime? AccumulationEndDate { get; }

        public CashbackPromoInboxInfo(CashbackType cashbackType, CashbackState cashbackState, long? accumulatedValue = null, DateTime? accumulationEndDate = null, string name = null)
        {
            CashbackType = cashbackType;
            CashbackState = cashbackState;
            AccumulatedValue = accumulatedValue;
            AccumulationEndDate = accumulationEndDate;
            Name = name;
        }
    }
}
