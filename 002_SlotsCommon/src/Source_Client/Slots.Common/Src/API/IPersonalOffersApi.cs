/*
 * Declares asynchronous calls for personal offers: listing the user's offers, checking the active
 * one, and handling a trigger for given offer ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.PersonalOffer;
using Slots.Common.Payments;

namespace Slots.Common.API
{
  public interface IPersonalOffersApi
  {
    /// <summary>
    /// A purchase takes a funnel id that may be null and returns a long. Its source defaults to
    /// PersonalizedOffer unless the caller passes another.
    /// </summary>
    Task<long> PurchaseOfferAsync(int offerId, ulong? tranFunnellId, TransactionSource transactionSource = TransactionSource.PersonalizedOffer);
    Task<IEnumerable<UserOffer>> GetPersonalOffersAsync();
    Task<GameOffer> CheckActiveOfferAsync();
    Task<GameOffer> HandleTriggeredEventAsync(TriggerType triggerType, IEnumerable<int> offerIds);
  }
}
