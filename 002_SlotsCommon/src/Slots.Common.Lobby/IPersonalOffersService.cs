/*
 * Declares the contract for personal offers: loading offer definitions, firing an offer on a game
 * trigger, buying it and tracking the one active game offer. Asynchronous ActiveOfferChanged
 * handlers are told when that active offer is replaced or cleared.
 */
namespace Slots.Common.Lobby
{
    using System;
    using System.Threading.Tasks;
    using System.Collections.ObjectModel;
    using Model.PersonalOffers;
    using Events;
    using Payments;

    public interface IPersonalOffersService
    {
        ReadOnlyCollection<UserOffer> UserOffers { get; }

        GameOffer ActiveGameOffer { get; }

        event Func<ActiveOfferChangedEvent, Task> ActiveOfferChanged;

        Task<bool> TriggerOfferAsync(TriggerType triggerType);

        Task<long> PurchaseOffer(int offerId, ulong? tranFunnelId, TransactionSource transactionSource = TransactionSource.PersonalizedOffer);

        Task<bool> Initialize(bool featureEnabled);

        Task Reload();

        Task ReloadOfferDefinitions();

        void OnActiveOfferHide(bool transactionSucceeded);

        void Reset();
    }
}
