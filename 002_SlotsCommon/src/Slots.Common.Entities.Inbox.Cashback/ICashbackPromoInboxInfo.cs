using System;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    /// <summary>
    /// Information about pending cashback
    /// </summary>
    public interface ICashbackPromoInboxInfo
    {
        string Name { get; }
        CashbackType CashbackType { get; }

        CashbackState CashbackState { get; }

        /// <summary>
        /// Value of already accumulated cashback. Null means it's empty / It just starts accumulating
        /// </summary>
        long? AccumulatedValue { get; }

        DateTime? AccumulationEndDate { get; }
    }
}
