/*
 * Pending invite inbox item contract covering avatar holder state, level, the user's
 * UserChoiseState, a social badge by friendship type and profile flag, and a trimmed name. The
 * avatar is set up from an IUser.
 */
using ZALVETIA.Common.Model.TelraniaSocialNetwork;
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using Monosyne.MVC;
using Slots.Common.API;
using Slots.Common.Authentication;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IPendingInviteUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetAvaHolderState(InboxAvatarHolderState value);

        void SetLevel(int value);

        void SetPendingInviteChoice(UserChoiseState choiceState);

        void SetSocialBadgeState(FriendshipEstablishingType friendshipType, bool userWithProfile);

        void SetTrimmedNameTextArial(string value);

        /// <summary>
        /// Avatar setup takes the whole IUser rather than a URL, unlike the bonus controls' picture
        /// loaders.
        /// </summary>
        void SetupUserAvatar(IUser internalUser);

    }
}
