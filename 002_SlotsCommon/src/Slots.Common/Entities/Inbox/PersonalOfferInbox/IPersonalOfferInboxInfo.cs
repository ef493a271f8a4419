/*
 * Personal offer data: coin cost, coin amount, offer id and a non-nullable end time.
 */
using System;

namespace Slots.Common.Entities.Inbox
{
    public interface IPersonalOfferInboxInfo
    {
        double OfferCoinsCost { get; }

        double OfferCoinsAmount { get; }

        string OfferId { get; }

        DateTime EndTime { get; }
    }
}
