/*
 * Contract for the coupon inbox manager. It combines inbox item handling for BaseCouponEntity with
 * tick handling and the Updated event, and adds sending and collecting gifts.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne;
using Slots.Common.API.Model.Coupons;
using Slots.Common.Entities.Inbox;
using Slots.Common.Entities.Inbox.Coupons;
using Slots.Common.Friends;
using Slots.Common.Lobby.Model.Gifts;

namespace ZALVETIA.Common.Model.Inbox.ItemManagers
{
    public interface ICouponsManager : IInboxItemsManager<BaseCouponEntity>, IHandleableTick, IHavingUpdateInboxItemManager
    {
        /// <summary>
        /// receiverIds is params, so a call with no ids still compiles and passes an empty array.
        /// </summary>
        Task<Unit> SendGiftAsync(CouponType giftType, SenderSnType senderSnType, params string[] receiverIds);
        Task<Unit> SendGiftAsync(CouponType giftType, params IGameFriend[] friendReceivers);
        Task<InboxItemCollectionResult> CollectGiftAsync(string couponToken);
    }
}
