/*
 * Binds one race leaderboard entry to its scene object: user name and avatar, place, score,
 * player-type badge, highlighter and reward icons. The overridden hooks read CurrentUserInfo from
 * the base class. They turn it into events sent to several control-node state machines (user
 * panel, highlighter, position, final reward and player type), and into text and images placed in
 * holders found by InitializeComponents. SetFeatureInfo and SetRewards follow the same placement
 * rule. A gold, silver or bronze state is used only for places 1 to 3 when the user passed the
 * threshold and equal rewards are off; otherwise the plain numeric state is used. Avatar loading
 * shares one cancellation source, which is replaced on every bind and cancelled on dispose.
 */
using System;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.Model;
using Slots.Common.Authentication.Model;
using Slots.Common.Models;
using ZALVETIA.Common.UI.Model.Legions;
using System.Threading;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Legions.Leaderboard;

namespace ZALVETIA.Common.UI.UserInterface.Legions2.Leaderboard
{
    [SceneResource("Legions2/LeaderboardRace/user.object")]
    [NotUniquePerMoment(10)]
    public class Legions2LeaderboardRaceUserUiControl : LegionsLeaderboardBaseItemUiControl,
        IDataView<LegionsLeaderboardUserInfo>
    {
        private readonly IUserAvatarProvider _userAvatarProvider;
        /// <summary>
        /// Only SetEqualRewards sets this, and nothing in this class sets it back to false. Once it
        /// is set, every later bind shows the numeric position and skips the medal icons, though
        /// milestone rewards still appear.
        /// </summary>
        private bool _isEqualRewards;

        /// <summary>
        /// Names of the state-machine events used by this control. The event methods below send
        /// matching string literals, not these constants, so renaming a value here does not change
        /// what is sent.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string HighlighterShow = "highlighterShow";
            public const string HighlighterHide = "highlighterHide";
            public const string ShowReward = "showReward";
            public const string ShowMilestone = "showMilestone";
            public const string Up = "up";
            public const string GoldPosition = "goldPosition";
            public const string SilverPosition = "silverPosition";
            public const string BronzePosition = "bronzePosition";
            public const string UserPosition = "userPosition";
            public const string ShowPlayerType = "showPlayerType";
            
        }
        
        protected ControlNode _userPanelMachine;
        protected ControlNode _highlighter;
        protected ContainerNode _iconFieldHolder;
        protected BitmapTextNode _amountSP;
        protected ContainerNode _iconSP;
        protected ControlNode _finalRMachine;
        protected BitmapTextNode _userName;
        protected ContainerNode _userIconHolder;
        protected ControlNode _positionMachine;
        protected ControlNode _playerType;
        protected ContainerNode _tooltipHolder;
        protected ContainerNode _highlighterHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected ContainerNode _finalRHolder;
        protected ContainerNode _ribbonHolder;
        protected ButtonNode _btnFake;
        protected ContainerNode _goldPositionHolder;
        protected ContainerNode _silverPositionHolder;
        protected ContainerNode _bronzePositionHolder;
        protected ContainerNode _numberPosition;
        protected ContainerNode _playerTypeImgHolder;
        protected BitmapTextNode _userPosition;
        
        /// <summary>
        /// Token source for the current bind's avatar request. SetUserAvatar cancels and replaces
        /// it on every call, and Dispose cancels and disposes the latest one.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();

        public Legions2LeaderboardRaceUserUiControl(ContainerNode rootNode, IUserAvatarProvider userAvatarProvider) 
            : base(rootNode)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        protected override ContainerNode GetFeatureIconHolder()
        {
            return _iconSP;
        }

        /// <summary>
        /// Shows the user panel, then fills the name, avatar, player badge and the two icon
        /// holders. The highlighter state is chosen last, from the same UserIconHighlighter value
        /// that was just placed into _highlighterHolder.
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

        public void SetEqualRewards()
        {
            _isEqualRewards = true;
        }

        /// <summary>
        /// The player-type badge is shown only when an image exists. With a null image no event is
        /// sent, so the playerType machine keeps whatever state it already had.
        /// </summary>
        private void SetPlayerStatus()
        {
            if (CurrentUserInfo.PlayerTypeImage != null)
            {
                SetImage(CurrentUserInfo.PlayerTypeImage, _playerTypeImgHolder);
                PlayerType_ShowPlayerType();
            }
        }

        /// <summary>
        /// Chooses the position state and fills the place and score texts. Example: Place 2 with
        /// UserPassedThreshold true and equal rewards off sends silverPosition, and Place 5 sends
        /// userPosition. If the threshold is not passed, any place sends userPosition.
        /// </summary>
        protected override void SetFeatureInfo()
        {
            if (!CurrentUserInfo.UserPassedThreshold || _isEqualRewards)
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
            
            // Place 0 is shown as a dash, so an unranked entry never displays the digit 0; any
            // other value is printed as its number.
            _userPosition.TextRenderer.Text = CurrentUserInfo.Place != 0 
                ? CurrentUserInfo.Place.ToString() 
                : "-";
            _amountSP.TextRenderer.Text = CurrentUserInfo.DisplayScore;
            
            SetImage(CurrentUserInfo.FeatureIconImage, GetFeatureIconHolder());
        }

        /// <summary>
        /// Rebuilds the reward area, emptying the prize line first so a repeated bind does not
        /// stack icons. Below the threshold it returns before milestone rewards, so no prize icons
        /// are added at all. With equal rewards the medal icons are skipped, but milestone rewards
        /// are still added.
        /// </summary>
        protected override void SetRewards()
        {
            ClearRewards();
            
            if (!CurrentUserInfo.UserPassedThreshold)
            {
                PositionMachine_UserPosition();
                return;
            }
            
            if (_isEqualRewards)
            {
                PositionMachine_UserPosition();
            }
            else
            {
                // Places 1 to 3 also put the matching place icon into the holder of the chosen
                // medal state. For example, Place 1 sends goldPosition and sets FirstPlaceIcon in
                // _goldPositionHolder.
                switch (CurrentUserInfo.Place)
                {
                    case 1:
                        PositionMachine_GoldPosition();
                        SetImage(CurrentUserInfo.FirstPlaceIcon, _goldPositionHolder);          
                        break;
                    
                    case 2:
                        PositionMachine_SilverPosition();
                        SetImage(CurrentUserInfo.SecondPlaceIcon, _silverPositionHolder);               
                        break;
                    
                    case 3:
                        PositionMachine_BronzePosition();
                        SetImage(CurrentUserInfo.ThirdPlaceIcon, _bronzePositionHolder);                
                        break;
                        
                    default:
                        PositionMachine_UserPosition();
                        break;
                }
            }
            
            SetMilestoneRewards();
        }

        private void SetMilestoneRewards()
        {
            // A null or empty list adds nothing and sends no event, so finalRMachine stays in its
            // previous state. Otherwise every reward node is added in list order before showReward
            // is sent.
            if (!CurrentUserInfo.RewardIconsList.IsNullOrEmpty())
            {
                foreach (var reward in CurrentUserInfo.RewardIconsList)
                    _prizeLine.AddLayoutElementAsChild(reward);

                FinalRMachine_ShowReward();
            }
        }

        private void ClearRewards()
        {
            // Detaches with the default remove mode, unlike the avatar holder, which destroys its
            // children. The prize line is refilled from RewardIconsList in SetMilestoneRewards.
            _prizeLine.RemoveAllChildren(default(ComponentRemoveMode));
        }
        
        private void SetUserAvatar()
        {
            _userName.TextRenderer.Text = CurrentUserInfo.Name;
            // Cancels the token handed to the previous AddSmallAvatar call before creating a fresh
            // source, so an earlier user's request is signalled before this user's avatar is
            // added.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();
            // Old avatar nodes are destroyed so that the child count checked below reflects only
            // what the new request adds.
            _userIconHolder.RemoveAllChildren(mode: ComponentRemoveMode.Destroy);

            // Users without an avatar id fall back to DefaultAvatar, unless their credential type
            // is the social network one; their avatar is requested with the empty id and
            // CredentialValue. This writes into CurrentUserInfo, so the substitution stays on that
            // data object.
            if (CurrentUserInfo.AvatarId.IsNullOrEmpty() && 
                CurrentUserInfo.CredentialType != CredentialType.SocialNetwork.String())
            {
                CurrentUserInfo.AvatarId = CurrentUserInfo.DefaultAvatar;
            }
            
            _userAvatarProvider.AddSmallAvatar(_userIconHolder,
                CurrentUserInfo.AvatarId,
                CurrentUserInfo.CredentialValue,
                _userIconCancellationTokenSource.Token);
            // If the first request had added no child by the time it returned, a second request
            // with DefaultAvatar is made under the same token. For example, a social network user
            // with no avatar id reaches this fallback when the provider added nothing.
            if (_userIconHolder.Children.Count == 0)
            {
                _userAvatarProvider.AddSmallAvatar(_userIconHolder,
                    CurrentUserInfo.DefaultAvatar,
                    CurrentUserInfo.CredentialValue,
                    _userIconCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// The highlighter state depends only on whether UserIconHighlighter is null, not on
        /// whether SetImage placed anything in the holder.
        /// </summary>
        private void CheckForHighlighterAvailable()
        {
            if (CurrentUserInfo.UserIconHighlighter != null)
                Highlighter_HighlighterShow();
            else
                Highlighter_HighlighterHide();
        }

        /// <summary>
        /// Cancels the last avatar token before disposing it, and detaches the reward nodes before
        /// the base class tears down the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
                _prizeLine.RemoveAllChildren(default(ComponentRemoveMode));
            }
            
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Each of these methods sends one named event to the state machine of one control node.
        /// The node is found in InitializeComponents, and calling any of these before that throws
        /// on the still-null field.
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

        public void FinalRMachine_Default()
        {
            _finalRMachine.StateMachine.SendEvent("default");
        }

        public void FinalRMachine_ShowReward()
        {
            _finalRMachine.StateMachine.SendEvent("showReward");
        }

        public void FinalRMachine_ShowMilestone()
        {
            _finalRMachine.StateMachine.SendEvent("showMilestone");
        }

        public void BtnFake_Up()
        {
            _btnFake.StateMachine.SendEvent("up");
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

        protected override void InitializeComponents()
        {
            // Lookups are nested: most nodes are searched inside _userPanelMachine, and several
            // inside nodes found just above, so the order matters. _highlighterHolder needs
            // _highlighter, _prizeLine needs _finalRMachine and _userPosition needs
            // _numberPosition. All fields are filled before base.InitializeComponents runs.
            _userPanelMachine = _sceneObject.FindById<ControlNode>("userPanelMachine");
            _highlighter = _userPanelMachine.FindById<ControlNode>("highlighter");
            _iconFieldHolder = _userPanelMachine.FindById<ContainerNode>("iconFieldHolder");
            _amountSP = _userPanelMachine.FindById<BitmapTextNode>("amountSP");
            _iconSP = _userPanelMachine.FindById<ContainerNode>("iconSP");
            _finalRMachine = _userPanelMachine.FindById<ControlNode>("finalRMachine");
            _userName = _userPanelMachine.FindById<BitmapTextNode>("userName");
            _userIconHolder = _userPanelMachine.FindById<ContainerNode>("userIconHolder");
            _positionMachine = _userPanelMachine.FindById<ControlNode>("positionMachine");
            _playerType = _userPanelMachine.FindById<ControlNode>("playerType");
            _tooltipHolder = _userPanelMachine.FindById<ContainerNode>("tooltipHolder");
            _highlighterHolder = _highlighter.FindById<ContainerNode>("highlighterHolder");
            _prizeLine = _finalRMachine.FindById<LinearLayoutGroupNode>("prizeLine");
            _finalRHolder = _finalRMachine.FindById<ContainerNode>("finalRHolder");
            _ribbonHolder = _finalRMachine.FindById<ContainerNode>("ribbonHolder");
            _btnFake = _finalRMachine.FindById<ButtonNode>("btnFake");
            _goldPositionHolder = _positionMachine.FindById<ContainerNode>("goldPositionHolder");
            _silverPositionHolder = _positionMachine.FindById<ContainerNode>("silverPositionHolder");
            _bronzePositionHolder = _positionMachine.FindById<ContainerNode>("bronzePositionHolder");
            _numberPosition = _positionMachine.FindById<ContainerNode>("numberPosition");
            _playerTypeImgHolder = _playerType.FindById<ContainerNode>("playerTypeImgHolder");
            _userPosition = _numberPosition.FindById<BitmapTextNode>("userPosition");

            base.InitializeComponents();
        }
    }
}
