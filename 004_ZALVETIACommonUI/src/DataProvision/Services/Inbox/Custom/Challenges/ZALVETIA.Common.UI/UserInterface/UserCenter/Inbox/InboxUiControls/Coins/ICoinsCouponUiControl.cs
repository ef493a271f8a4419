/*
 * Contract for a coins coupon inbox item. It shows a coin amount, collect button state, avatar
 * holder state and a social badge. The avatar is set up either from an IUser or with a gift
 * picture.
 */
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using Monosyne.MVC;
using Slots.Common.API;
using Slots.Common.Authentication;
using Slots.Common.Entities.Inbox;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Coins
{
    public interface ICoinsCouponUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetAvaHolderState(InboxAvatarHolderState value);

        void SetCoins(double value);

        void SetCollectButtonState(InboxItemState value);

        /// <summary>
        /// The badge state depends on both the friendship type and whether the user has a profile.
        /// </summary>
        void SetSocialBadgeState(FriendshipEstablishingType friendshipType, bool userWithProfile);

        void SetTrimmedNameTextArial(string value);

        void SetupUserAvatar(IUser internalUser);

        void SetGiftPictureForUserAvatar();

        bool SocialBadgesHidden { get; set; }
    }
}
