/*
 * Binds checkbox-wrapped user data to inbox user row controls and passes the rows' events outward.
 * CreateSceneItem builds each row from the injected factory, subscribes to its checkbox and
 * profile-button events, and records it in _users. SetDataOverride fills a row's name, badges,
 * checkbox and avatar from one CheckboxItem. Row events come back out as
 * InvitesSceneItemCheckBoxStateChanged and UserProfileDetailsButtonClicked. Dispose uses _users to
 * unsubscribe every created row before base disposal.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;
using Slots.Common.API;
using Slots.Common.Authentication;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.UserCenter.Inbox
{
    public class LacRefInviteableUsersBinding : SimpleDataViewBinding<LacRefInboxUsersUiControl<IUser>, CheckboxItem<IUser>>
    {
        private readonly Func<LacRefInboxUsersUiControl<IUser>> _inboxUsersItemFunc;
        /// <summary>
        /// Every row made by CreateSceneItem is added here and none is ever removed. The list
        /// exists so Dispose can detach the handlers this binding attached.
        /// </summary>
        private List<LacRefInboxUsersUiControl<IUser>> _users = new List<LacRefInboxUsersUiControl<IUser>>();

        public event Action<IUser, bool> InvitesSceneItemCheckBoxStateChanged;
        public event Action<IUser> UserProfileDetailsButtonClicked;

        public LacRefInviteableUsersBinding(Func<LacRefInboxUsersUiControl<IUser>> inboxUsersItemFunc)
        {
            _inboxUsersItemFunc = inboxUsersItemFunc;
        }

        protected override void SetDataOverride(LacRefInboxUsersUiControl<IUser> sceneItem,
                                                CheckboxItem<IUser> dataItem, Index index)
        {
            sceneItem.Data = dataItem;
            sceneItem.SetSocialBadgesContainerState(dataItem.Data.FriendshipType);
            sceneItem.SetTrimmedFirstName(dataItem.Data.FirstName);
            sceneItem.SetTrimmedLastName(dataItem.Data.LastName);

            // If an invite was already sent, the checkbox is hidden and this branch leaves its
            // style and checked state untouched.
            if (dataItem.Data.InviteHasAllreadySent)
            {
                sceneItem.IsCheckBoxHidden = true;
            }
            else
            {
                sceneItem.IsCheckBoxHidden = false;
                // Facebook friendships get the FbInvite checkbox style; every other friendship
                // type gets UserProfile.
                if (dataItem.Data.FriendshipType == FriendshipEstablishingType.Facebook)
                {
                    sceneItem.SetCheckboxStyle(InboxUsersCheckboxStyle.FbInvite);
                }
                else
                {
                    sceneItem.SetCheckboxStyle(InboxUsersCheckboxStyle.UserProfile);
                }

                // The checked state is copied from the data item only while the checkbox is
                // visible.
                sceneItem.IsCheckBoxChecked = dataItem.IsChecked;
            }

            // The avatar is set in both branches, after the checkbox setup.
            sceneItem.SetupUserAvatar(dataItem.Data);
        }

        protected override LacRefInboxUsersUiControl<IUser> CreateSceneItem()
        {
            LacRefInboxUsersUiControl<IUser> sceneItem = _inboxUsersItemFunc();
            sceneItem.CheckBoxStateChanged += OnSceneItemOnCheckBoxStateChanged;
            sceneItem.UserProfileDetailsButtonClicked += OnSceneItemOnUserProfileDetailsButtonClicked;
            _users.Add(sceneItem);

            return sceneItem;
        }

        /// <summary>
        /// Handlers are detached from every row in _users whatever the value of disposing, and only
        /// then is base disposal run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (var inboxUser in _users)
            {
                inboxUser.CheckBoxStateChanged -= OnSceneItemOnCheckBoxStateChanged;
                inboxUser.UserProfileDetailsButtonClicked -= OnSceneItemOnUserProfileDetailsButtonClicked;
            }

            base.Dispose(disposing);
        }

        private void OnSceneItemOnUserProfileDetailsButtonClicked(IUser user)
        {
            UserProfileDetailsButtonClicked?.Invoke(user);
        }

        private void OnSceneItemOnCheckBoxStateChanged(IUser data, bool state)
        {
            InvitesSceneItemCheckBoxStateChanged?.Invoke(data, state);
        }
    }
}
