/*
 * Read-only personal offer data: an offer id, a layout type, and optional page, asset, coin cost
 * and coin amount.
 */
using Core.Events;
using Monosyne.Utils.ContentCollections;

namespace Slots.Common.API.Model.PersonalOffers2
{
    public interface IPersonalOfferEsInfo
    {
        string OfferId { get; }
        int? PageId { get; }
        long? AssetId { get; }
        double? CoinsCost { get; }
        long? CoinsAmount { get; }
        string LayoutType { get; }
    }
}
