/*
 * Fills one leaderboard row for a user from CurrentUserInfo, which comes from the base item class.
 * The overrides set the name, avatar, score, place text, optional images and which position layout
 * is shown. Places 1 to 3 get medal layouts only when the user has passed the threshold. Avatars
 * are requested from an injected IUserAvatarProvider with a cancellation token that is replaced on
 * every call. Dispose cancels that token and clears the image holders.
 */
using System.Threading;
using ZALVETIA.Common.Model;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components.Add;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Authentication.Model;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard
{
    [SceneResource("Legions/Leaderboard/user.object")]
    [NotUniquePerMoment(10)]
    public class LegionsLeaderboardUserUiControl : LegionsLeaderboardBaseItemUiControl
    {
        /// <summary>
        /// No code in this file reads these constants. The event methods below use the same strings
        /// as literals.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string HighlighterShow = "highlighterShow";
            public const string HighlighterHide = "highlighterHide";
            public const string GoldPosition = "goldPosition";
            public const string SilverPosition = "silverPosition";
            public const string BronzePosition = "bronzePosition";
            public const string UserPosition = "userPosition";
            public const string ShowPlayerType = "showPlayerType";
        }

        /// <summary>
        /// This is injected through the constructor and used only by SetUserAvatar to place the
        /// small avatar.
        /// </summary>
        private readonly IUserAvatarProvider _userAvatarProvider;
        #region nodes

        protected ControlNode _userPanelMachine;
        protected ControlNode _highlighter;
        protected ContainerNode _iconFieldHolder;
        protected BitmapTextNode _amountSP;
        protected ContainerNode _iconSP;
        protected BitmapTextNode _userName;
        protected ContainerNode _userIconHolder;
        protected ControlNode _positionMachine;
        protected ControlNode _playerType;
        protected ContainerNode _tooltipHolder;
        protected ContainerNode _highlighterHolder;
        protected ContainerNode _goldPositionHolder;
        protected ContainerNode _silverPositionHolder;
        protected ContainerNode _bronzePositionHolder;
        protected ContainerNode _numberPosition;
        protected ContainerNode _playerTypeImgHolder;
        protected BitmapTextNode _userPosition;

        #endregion

        public LegionsLeaderboardUserUiControl(ContainerNode rootNode, IUserAvatarProvider userAvatarProvider) : base(rootNode)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        /// <summary>
        /// The feature icon sits in the score panel's iconSP holder. SetFeatureInfo places
        /// FeatureIconImage through this method.
        /// </summary>
        protected override ContainerNode GetFeatureIconHolder()
        {
            return _iconSP;
        }

        #region Methods

        /// <summary>
        /// This source belongs to the avatar request in flight. It is replaced rather than reused,
        /// so cancelling the old request leaves the new one untouched.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Order of steps: show the panel, set the avatar and player type, place the highlighter
        /// and score-field images, then switch the highlighter state to match whether a highlighter
        /// image exists.
        /// </summary>
        protected override void SetUserInfo()
        {
            UserPanelMachine_Show();
            SetUserAvatar();
            SetPlayerStatus();
            SetImage(CurrentUserInfo.UserIconHighlighter, _highlighterHolder);
            SetImage(CurrentUserInfo.ScoreFieldIcon, _iconFieldHolder);
            CheckForHighlighterAvailable();
        }

        private void SetPlayerStatus()
        {
            // With no player type image, the playerType machine receives no event and keeps
            // whatever state it already had.
            if (CurrentUserInfo.PlayerTypeImage != null)
            {
                SetImage(CurrentUserInfo.PlayerTypeImage, _playerTypeImgHolder);
                PlayerType_ShowPlayerType();
            }
        }

        protected override void SetFeatureInfo()
        {
            // Below the threshold the plain number layout is used whatever the place. Above it,
            // places 1, 2 and 3 pick the gold, silver and bronze layouts.
            if (!CurrentUserInfo.UserPassedThreshold)
            {
                PositionMachine_UserPosition();
            }
            else
            {
                switch (CurrentUserInfo.Place)
                {
                    case 1:
                        PositionMachine_GoldPosition();
                        break;
                    case 2:
                        PositionMachine_SilverPosition();
                        break;
                    case 3:
                        PositionMachine_BronzePosition();
                        break;
                    default:
                        PositionMachine_UserPosition();
                        break;
                }
            }

            // Place 0 is shown as "-". Any other place is shown as its number, so 14 gives "14".
            _userPosition.TextRenderer.Text = CurrentUserInfo.Place == 0 ? "-" : CurrentUserInfo.Place.ToString();
            _amountSP.TextRenderer.Text = CurrentUserInfo.DisplayScore;
            SetImage(CurrentUserInfo.FeatureIconImage, GetFeatureIconHolder());
        }

        protected override void SetRewards()
        {
            // This repeats the same layout choice as SetFeatureInfo. It also places the matching
            // place icon for places 1 to 3. Other places, and users below the threshold, get no
            // place icon.
            if (!CurrentUserInfo.UserPassedThreshold)
            {
                PositionMachine_UserPosition();
                return;
            }

            switch (CurrentUserInfo.Place)
            {
                case 1:
                    PositionMachine_GoldPosition();
                    SetImage(CurrentUserInfo.FirstPlaceIcon, _goldPositionHolder);
                    return;
                case 2:
                    PositionMachine_SilverPosition();
                    SetImage(CurrentUserInfo.SecondPlaceIcon, _silverPositionHolder);
                    return;
                case 3:
                    PositionMachine_BronzePosition();
                    SetImage(CurrentUserInfo.ThirdPlaceIcon, _bronzePositionHolder);
                    return;
                default:
                    PositionMachine_UserPosition();
                    return;
            }
        }

        private void SetUserAvatar()
        {
            _userName.TextRenderer.Text = CurrentUserInfo.Name;
            // The previous avatar request is cancelled and the holder is emptied before the new
            // request, so an earlier user's avatar is not left in this row.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();
            _userIconHolder.RemoveAllChildren();
            // When there is no avatar id and the credential type is not the social network string,
            // the default avatar id is written back into CurrentUserInfo itself, so the change
            // stays on that info object.
            if (CurrentUserInfo.AvatarId.IsNullOrEmpty() && CurrentUserInfo.CredentialType != CredentialType.SocialNetwork.String())
            {
                CurrentUserInfo.AvatarId = CurrentUserInfo.DefaultAvatar;
            }
            _userAvatarProvider.AddSmallAvatar(_userIconHolder, CurrentUserInfo.AvatarId, CurrentUserInfo.CredentialValue, _userIconCancellationTokenSource.Token);
            // If the holder is still empty when the first call returns, the request is repeated
            // with the default avatar under the same token.
            if (_userIconHolder.Children.Count == 0)
            {
                _userAvatarProvider.AddSmallAvatar(_userIconHolder, CurrentUserInfo.DefaultAvatar, CurrentUserInfo.CredentialValue, _userIconCancellationTokenSource.Token);
            }
        }

        private void CheckForHighlighterAvailable()
        {
            // The highlighter state follows the same null check as the highlighter image placed in
            // SetUserInfo.
            if (CurrentUserInfo.UserIconHighlighter != null)
            {
                Highlighter_HighlighterShow();
            }
            else
            {
                Highlighter_HighlighterHide();
            }
        }

        #endregion

        #region Lifecycle

        protected override void Dispose(bool disposing)
        {
            // The token is cancelled before it is disposed, so a pending avatar load is stopped
            // first. The three place holders are cleared with ComponentRemoveMode.None, unlike the
            // other two holders, which use the default overload.
            if (disposing)
            {
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
                _iconFieldHolder.RemoveAllChildren();
                _highlighterHolder.RemoveAllChildren();
                _goldPositionHolder.RemoveAllChildren(ComponentRemoveMode.None);
                _silverPositionHolder.RemoveAllChildren(ComponentRemoveMode.None);
                _bronzePositionHolder.RemoveAllChildren(ComponentRemoveMode.None);
            }
            base.Dispose(disposing);
        }

        #endregion
        #region autogenerated

        /// <summary>
        /// Each method in this region sends one literal event string to one node's state machine.
        /// </summary>
        public void UserPanelMachine_Default()
        {
            _userPanelMachine.StateMachine.SendEvent("default");
        }
        public void UserPanelMachine_Show()
        {
            _userPanelMachine.StateMachine.SendEvent("show");
        }
        public void UserPanelMachine_Hide()
        {
            _userPanelMachine.StateMachine.SendEvent("hide");
        }
        public void Highlighter_Default()
        {
            _highlighter.StateMachine.SendEvent("default");
        }
        public void Highlighter_HighlighterShow()
        {
            _highlighter.StateMachine.SendEvent("highlighterShow");
        }
        public void Highlighter_HighlighterHide()
        {
            _highlighter.StateMachine.SendEvent("highlighterHide");
        }
        public void PositionMachine_Default()
        {
            _positionMachine.StateMachine.SendEvent("default");
        }
        public void PositionMachine_GoldPosition()
        {
            _positionMachine.StateMachine.SendEvent("goldPosition");
        }
        public void PositionMachine_SilverPosition()
        {
            _positionMachine.StateMachine.SendEvent("silverPosition");
        }
        public void PositionMachine_BronzePosition()
        {
            _positionMachine.StateMachine.SendEvent("bronzePosition");
        }
        public void PositionMachine_UserPosition()
        {
            _positionMachine.StateMachine.SendEvent("userPosition");
        }
        public void PlayerType_Default()
        {
            _playerType.StateMachine.SendEvent("default");
        }
        public void PlayerType_ShowPlayerType()
        {
            _playerType.StateMachine.SendEvent("showPlayerType");
        }
        /// <summary>
        /// Parents are resolved before children. The userPosition text is found under
        /// numberPosition, which is itself found under positionMachine.
        /// </summary>
        protected override void InitializeComponents()
        {
            _userPanelMachine = _sceneObject.FindById<ControlNode>("userPanelMachine");
            _highlighter = _userPanelMachine.FindById<ControlNode>("highlighter");
            _iconFieldHolder = _userPanelMachine.FindById<ContainerNode>("iconFieldHolder");
            _amountSP = _userPanelMachine.FindById<BitmapTextNode>("amountSP");
            _iconSP = _userPanelMachine.FindById<ContainerNode>("iconSP");
            _userName = _userPanelMachine.FindById<BitmapTextNode>("userName");
            _userIconHolder = _userPanelMachine.FindById<ContainerNode>("userIconHolder");
            _positionMachine = _userPanelMachine.FindById<ControlNode>("positionMachine");
            _playerType = _userPanelMachine.FindById<ControlNode>("playerType");
            _tooltipHolder = _userPanelMachine.FindById<ContainerNode>("tooltipHolder");
            _highlighterHolder = _highlighter.FindById<ContainerNode>("highlighterHolder");
            _goldPositionHolder = _positionMachine.FindById<ContainerNode>("goldPositionHolder");
            _silverPositionHolder = _positionMachine.FindById<ContainerNode>("silverPositionHolder");
            _bronzePositionHolder = _positionMachine.FindById<ContainerNode>("bronzePositionHolder");
            _numberPosition = _positionMachine.FindById<ContainerNode>("numberPosition");
            _playerTypeImgHolder = _playerType.FindById<ContainerNode>("playerTypeImgHolder");
            _userPosition = _numberPosition.FindById<BitmapTextNode>("userPosition");

            base.InitializeComponents();
        }

        #endregion
    }
}
