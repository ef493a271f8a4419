/*
 * VIP center item built from a personal offer, always placed in the NewsFeed group with a fixed
 * top priority value.
 */
using ZALVETIA.Common.Model;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterPoItemModel : VipCenterItemModelBase
    {
        public IPersonalOffer Offer { get; }

        public PersonalOffer3PoAssets Assets { get; }

        /// <summary>
        /// Read from the offer on each access, separately from the base Priority.
        /// </summary>
        public long OfferPriority => Offer.Priority;

        public VipCenterPoItemModel(int id, IPersonalOffer offer, PersonalOffer3PoAssets assets) : base(id)
        {
            Offer = offer;
            OfferId = offer.OfferId;
            Assets = assets;
            InAppId = -1;
            // Every offer item gets the same value, int.MaxValue.
            Priority = int.MaxValue;
            // Falls back to the fixed text when the menu text is null or empty.
            Title = Assets.NewsfeedMenuText.IsNullOrEmpty() ? "HOT HOT HOT" : Assets.NewsfeedMenuText;
            GroupType = VipCenterGroupType.NewsFeed;
            ViewCount = offer.ViewCount;
        }
    }
}
