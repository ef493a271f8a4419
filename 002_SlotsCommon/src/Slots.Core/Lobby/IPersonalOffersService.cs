/*
 * Contract for a service that exposes the user's personal offers and the active game offer.
 * Initialize takes a feature flag and returns a bool. Offers can then be reloaded, triggered by a
 * trigger type, or purchased by id, with the transaction source defaulting to PersonalizedOffer.
 * ActiveOfferChanged handlers return tasks.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.PersonalOffers;
using Slots.Common.Payments;
using UserOffer = Slots.Common.API.Model.PersonalOffer.UserOffer;
using GameOffer = Slots.Common.API.Model.PersonalOffer.GameOffer;

namespace Slots.Common.Lobby
{
    public interface IPersonalOffersService
    {
        ReadOnlyCollection<UserOffer> UserOffers { get; }
        GameOffer ActiveGameOffer { get; }

        event Func<ActiveOfferChangedEvent, Task> ActiveOfferChanged;

        Task<bool> Initialize(bool featureEnabled);
        Task Reload();
        Task<bool> TriggerOfferAsync(TriggerType triggerType);
        Task<Int64> PurchaseOffer(int offerId, UInt64? tranFunnelId, TransactionSource transactionSource = TransactionSource.PersonalizedOffer);
        Task ReloadOfferDefinitions();
        void OnActiveOfferHide(bool transactionSucceeded);
        void Reset();
    }
}
