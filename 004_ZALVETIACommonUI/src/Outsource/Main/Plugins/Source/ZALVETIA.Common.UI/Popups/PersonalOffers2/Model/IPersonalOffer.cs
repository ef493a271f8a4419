/*
 * Personal offer data beyond its inbox info: asset key, priority, payment page, end time,
 * take-or-leave flag, offer type and trigger id. ViewCount is the only writable member.
 */
using Slots.Common.API.Model.Payments;
using Slots.Common.Entities.Inbox;
using System;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model
{
    public interface IPersonalOffer : IPersonalOfferInboxInfo
    {
        string AssetKey { get; }

        long Priority { get; }

        PaymentPage<object> PaymentPage { get; }

        DateTime EndTime { get; }

        bool TakeOrLeave { get; }

        int OfferTypeId { get; }

        long TriggerId { get; }

        int ViewCount { get; set; }
    }
}
