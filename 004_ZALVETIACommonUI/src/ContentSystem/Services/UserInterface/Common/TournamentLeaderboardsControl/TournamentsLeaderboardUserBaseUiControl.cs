/*
 * Defines the data carried by one tournament leaderboard row and an abstract row control that
 * shows it. SetData stores the info and passes it on in a fixed order: user info, feature info,
 * position images, then rewards. The last three steps are virtual hooks that subclasses can
 * extend. Subclasses supply the actual scene nodes through the abstract getters, and the base
 * class fills and clears them. One token source per row cancels an earlier avatar request whenever
 * the row is refilled or disposed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZALVETIA.Common.Model;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Reward;
using Slots.Common.Authentication.Model;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.Leaderboard
{
    /// <summary>
    /// One row's worth of leaderboard data. Every property can be set after construction, so a row
    /// can be refilled with a changed object.
    /// </summary>
    public class TournamentsLeaderboardBaseUserInfo
    {
        public string UserId { get; set;}
        public string Name { get; set;}
        public long Score { get; set;}
        public int Rank { get; set;}
        public string CredentialValue { get; set;}
        public string CredentialType { get; set; }
        public string AvatarId { get; set; }
        public string DefaultAvatar { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
        public string DividerName { get; set; }
        public bool LastDivider { get; set; }
        public List<LayoutElementUiControlBase> RewardIconsList { get; set; }
        public WebImageNode DividerTopImage { get; set; }
        public WebImageNode DividerBottomImage { get; set; }
        public WebImageNode LastDividerImage { get; set; }
        public WebImageNode FirstPlaceIcon { get; set; }
        public WebImageNode SecondPlaceIcon { get; set; }
        public WebImageNode ThirdPlaceIcon { get; set; }


        /// <summary>
        /// skuList is stored as Rewards and avatar as AvatarId. Every optional argument left out
        /// stays null, or false for lastDivider.
        /// </summary>
        public TournamentsLeaderboardBaseUserInfo(string userId, string name, long score, int rank, string credentialValue, string avatar, string defaultAvatar, string credentialType, 
        IList<BenefitInfo> skuList = null, string dividerName = null, bool lastDivider = false, List<LayoutElementUiControlBase> rewardIconsList = null, WebImageNode dividerTopImage = null, WebImageNode dividerBottomImage = null, WebImageNode lastDividerImage = null, WebImageNode firstPlaceIcon = null, WebImageNode secondPlaceIcon = null, WebImageNode thirdPlaceIcon = null)
        {
            this.UserId= userId;
            this.Name = name;
            this.Score = score;
            this.Rank = rank;
            this.CredentialValue = credentialValue;
            this.CredentialType = credentialType;
            this.AvatarId = avatar;
            this.DefaultAvatar = defaultAvatar;
            this.Rewards = skuList;
            this.DividerName = dividerName;
            this.LastDivider = lastDivider;
            this.RewardIconsList = rewardIconsList;
            this.DividerTopImage = dividerTopImage;
            this.DividerBottomImage = dividerBottomImage;
            this.LastDividerImage = lastDividerImage;
            this.FirstPlaceIcon = firstPlaceIcon;
            this.SecondPlaceIcon = secondPlaceIcon;
            this.ThirdPlaceIcon = thirdPlaceIcon;
        }
    }

    public class DividerType
    {
        public string DividerName { get;set; }
    }
    /// <summary>
    /// Unlike the base default, dividerName defaults to an empty string here. The divider and place
    /// images are not passed on, so they stay null.
    /// </summary>
    public class TournamentsLeaderboardTopUserInfo : TournamentsLeaderboardBaseUserInfo
    {
        public TournamentsLeaderboardTopUserInfo(string userId, string name, long score, int rank, string credentialValue, string avatar, string defaultAvatar, string credentialType, IList<BenefitInfo> skuList = null, string dividerName = "",  bool lastDivider = false, List<LayoutElementUiControlBase> rewardIconsList = null)
        :base(userId, name, score, rank, credentialValue, avatar, defaultAvatar, credentialType, skuList, dividerName, lastDivider, rewardIconsList)
        {
        }
    }
    /// <summary>
    /// A reusable scroll row. Calling SetData again replaces the shown name, avatar and text.
    /// </summary>
    public abstract class TournamentsLeaderboardUserBaseUiControl : ScrollItemUiControl,
    IDataView<TournamentsLeaderboardBaseUserInfo>, IScrollItem, IDisposable
    {
        /// <summary>
        /// Replaced on each SetUserInfo call. Dispose cancels and disposes the current one.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();
        protected readonly IUserAvatarProvider UserAvatarProvider;

        public TournamentsLeaderboardUserBaseUiControl(ContainerNode rootNode, IUserAvatarProvider userAvatarProvider) : base(rootNode)
        {
            UserAvatarProvider = userAvatarProvider;
        }

        /// <summary>
        /// The info last passed to SetData, kept so callers can tell which user the row shows.
        /// </summary>
        public TournamentsLeaderboardBaseUserInfo CurrentUserInfo { get; set; }

        /// <summary>
        /// Clears the holder and disposes its children before adding the icon, so only the icon
        /// from the latest call remains in it.
        /// </summary>
        public void SetFeatureIcon(WebImageNode icon)
        {
            GetFeatureIconHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);
            GetFeatureIconHolder().AddChild(icon);
        }

        /// <summary>
        /// Replaces the score background the same way SetFeatureIcon replaces the icon.
        /// </summary>
        public void SetScoreBackgorund(WebImageNode icon)
        {
            GetScoreBackgroundHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);
            GetScoreBackgroundHolder().AddChild(icon);
        }

        /// <summary>
        /// A null userName is shown as an empty string. For the avatar, an empty avatarId falls
        /// back to defaultAvatarId unless the credential type is Apple.
        /// </summary>
        protected void SetUserInfo(string userSnId, string avatarId, string defaultAvatarId, string credentialType, string userName)
        {
            GetUserNameTextField().TextRenderer.Text = userName ?? "";

            // The previous avatar request is cancelled before a new token is made, then the
            // holder's old children are disposed.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();
            GetUserIconHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);

            if (avatarId.IsNullOrEmpty() && credentialType != CredentialType.Apple.String())
                avatarId = defaultAvatarId;

            UserAvatarProvider.AddSmallAvatar(GetUserIconHolder(), avatarId, userSnId, _userIconCancellationTokenSource.Token);
        }

        /// <summary>
        /// The base version writes only rank and score. Subclasses override it to act on place, and
        /// dividerName and lastDivider are passed through for them.
        /// </summary>
        protected virtual void SetFeatureInfo(long score, int place, string dividerName, bool lastDivider)
        {
            GetUserPositionTextField().TextRenderer.Text = place.ToString();
            GetUserPointsAmountTextField().TextRenderer.Text = score.ToCommaSeparatedString();
        }

        /// <summary>
        /// Does nothing in the base class, so the images in the info are ignored unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual void SetUserPositionImages(int place, bool lastDivider, WebImageNode dividerTopImage, WebImageNode dividerBottomImage, WebImageNode lastDividerImage, WebImageNode firstPlaceImage  , WebImageNode secondPlaceImage, WebImageNode thirdPlaceImage)
        {

        }

        /// <summary>
        /// Empty in the base class. Rewards are shown only by subclasses that override it.
        /// </summary>
        protected virtual void InitializeRewards(List<LayoutElementUiControlBase> rewardIcons)
        {
        }
        /// <summary>
        /// User info is applied before the virtual hooks, so any override can rely on the name and
        /// avatar already being set.
        /// </summary>
        public void SetData(TournamentsLeaderboardBaseUserInfo info)
        {
            this.CurrentUserInfo = info;
            SetUserInfo(
                info.CredentialValue,
                info.AvatarId,
                info.DefaultAvatar,
                info.CredentialType,
                info.Name
            );
            SetFeatureInfo(info.Score, info.Rank, info.DividerName, info.LastDivider);
            SetUserPositionImages(info.Rank, info.LastDivider, info.DividerTopImage, info.DividerBottomImage, info.LastDividerImage, info.FirstPlaceIcon, info.SecondPlaceIcon, info.ThirdPlaceIcon);
            InitializeRewards(info.RewardIconsList);
        }

        /// <summary>
        /// Cancels the avatar request and disposes the token source first, then disposes the
        /// children of the three holders this class fills.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
                GetUserIconHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);
                GetFeatureIconHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);
                GetScoreBackgroundHolder().RemoveAllChildren(ComponentRemoveMode.DisposeThis);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subclasses must return their resolved nodes. SetData, SetFeatureIcon, SetScoreBackgorund
        /// and Dispose all use the returned nodes directly.
        /// </summary>
        protected abstract ContainerNode GetFeatureIconHolder();
        protected abstract ContainerNode GetScoreBackgroundHolder();
        protected abstract ContainerNode GetUserIconHolder();
        protected abstract BitmapTextNode GetUserNameTextField();
        protected abstract BitmapTextNode GetUserPositionTextField();
        protected abstract BitmapTextNode GetUserPointsAmountTextField();
    }
}
