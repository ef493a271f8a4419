using System;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.Entities.Inbox.Cashback
{
    /// <summary>
    /// Entity that hold info about pending cashback
    /// </summary>
    public interface ICashbackPromoInboxEntity : IInboxEntity
    {
        CashbackType CashbackType { get; }

        CashbackState CashbackState { get; }

        /// <summary>
        /// Value of already accumulated cashback. Null means it's empty / It just starts accumulating
        /// </summary>
        long? AccumulatedValue { get; }

        DateTime? AccumulationEndDateTime { get; }
    }
}
