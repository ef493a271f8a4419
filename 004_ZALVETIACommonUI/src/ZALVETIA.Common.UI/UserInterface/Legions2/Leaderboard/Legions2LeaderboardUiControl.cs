/*
 * Drives a Legions2 leaderboard scene. Initialization shows the board and hooks the scroll bar,
 * and callers then fill it through SetUserInfo, SetRewards and SetFeatureInfo. Each visual change
 * is an event sent to one of several state machines in the scene, such as the position, rank,
 * reward and scroll-button machines. HideRank sets a flag that SetFeatureInfo reads, so calling it
 * first suppresses the medal positions. The avatar cancellation source is replaced on each avatar
 * load and released on dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.Model;
using Slots.Common.Authentication.Model;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2.Leaderboard
{
    [SceneResource("Legions2/LeaderboardRace/leaderboard.object")]
    public partial class Legions2LeaderboardUiControl : UiControl
    {
        /// <summary>
        /// String names matching the events sent by the generated helpers; the touch handler uses
        /// Down to query the scroll-button machine's current state.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string ShowRank = "showRank";
            public const string HideRank = "hideRank";
            public const string HideBtn = "hideBtn";
            public const string ShowBtn = "showBtn";
            public const string Up = "up";
            public const string TopShow = "topShow";
            public const string BottomShow = "bottomShow";
            public const string ShowReward = "showReward";
            public const string ShowMilestone = "showMilestone";
            public const string GoldPosition = "goldPosition";
            public const string SilverPosition = "silverPosition";
            public const string BronzePosition = "bronzePosition";
            public const string UserPosition = "userPosition";
            public const string Down = "down";
        }

        private readonly IUserAvatarProvider _userAvatarProvider;

        /// <summary>
        /// Replaced on every SetUserInfo call, so only the latest avatar request holds a live
        /// token.
        /// </summary>
        private CancellationTokenSource _userIconCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set only by HideRank and never cleared here; once true, SetFeatureInfo always picks the
        /// plain user position.
        /// </summary>
        private bool _isEqualRewards;

        /// <summary>
        /// Expose scene nodes so outside code can place icons, highlights and text into this
        /// leaderboard.
        /// </summary>
        public ContainerNode BronzePositionHolder => _bronzePositionHolder;

        public BitmapTextNode FinalRewardTextField => _finalReward;

        public ContainerNode GoldPositionHolder => _goldPositionHolder;

        public ContainerNode HighlighterHolder => _highlighterHolder;

        public ContainerNode IconBackgroundHolder => _iconFieldHolder;

        public ContainerNode IconHolder => _iconSP;

        public BitmapTextNode IconNameTextfield => _titleSKU;

        public BitmapTextNode PlaceTextField => _rank;

        public ContainerNode RibbonHolder => _ribbonHolder;

        public ContainerNode ScrollAreaHolder => _leaderboardHolder;

        public NinePatchScrollBarNode ScrollBar => _scrollBar;
        
        public ContainerNode SilverPositionHolder => _silverPositionHolder;
        
        public Legions2LeaderboardUiControl(ContainerNode node, IUserAvatarProvider userAvatarProvider) : base(node)
        {
            _userAvatarProvider = userAvatarProvider;
        }

        /// <summary>
        /// Sends the show event right after base initialization, then subscribes to scroll bar
        /// touches for the button visuals.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            LeaderboardMachine_Show();
            
            _scrollBar.TouchEvent += OnScrollBarTouchEvent;
        }


        public void SetUserInfo(string credentialValue, string avatarId, string defaultAvatarId, 
            string credentialType, string name)
        {
            _userName.TextRenderer.Text = name;

            // Cancels the token given to any earlier avatar request and issues a fresh one, then
            // clears the holder before adding anew.
            _userIconCancellationTokenSource.Cancel();
            _userIconCancellationTokenSource = new CancellationTokenSource();
            _userIconHolder.RemoveAllChildren();

            // An empty avatar id falls back to the default unless the credential is a social
            // network one. For example, an empty id with any other credential type loads
            // defaultAvatarId.
            if (avatarId.IsNullOrEmpty() && credentialType != CredentialType.SocialNetwork.String())
            {
                avatarId = defaultAvatarId;
            }
            
            _userAvatarProvider.AddSmallAvatar(_userIconHolder, avatarId, credentialValue, 
                _userIconCancellationTokenSource.Token);

            // If the first request left the holder empty, a second request with the default avatar
            // id fills it.
            if (_userIconHolder.Children.Count == 0)
            {
                _userAvatarProvider.AddSmallAvatar(_userIconHolder, defaultAvatarId, credentialValue, 
                    _userIconCancellationTokenSource.Token);
            }
        }

        public void SetRewards(IList<LayoutElementUiControlBase> rewardIconsList)
        {
            // A null or empty list does nothing and leaves the reward machine in its current
            // state. Elements are appended in list order and are never cleared here, so repeated
            // calls add more.
            if (!rewardIconsList.IsNullOrEmpty())
            {
                foreach (var reward in rewardIconsList)
                {
                    _prizeLine.AddLayoutElementAsChild(reward);
                }
                
                FinalRMachine_ShowReward();
            }
        }

        public void SetFeatureInfo(string score, bool passedThreshold, int rank)
        {
            // Medal positions apply only when the threshold is passed and HideRank has not run.
            // For example, rank 2 with passedThreshold gives silver, while rank 2 after HideRank
            // gives userPosition.
            if (passedThreshold && !_isEqualRewards)
            {
                switch (rank)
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
            else
            {
                PositionMachine_UserPosition();
            }

            // Rank 0 shows a dash instead of a number.
            _userPosition.TextRenderer.Text = rank == 0 ? "-" : rank.ToString();
            _amountSP.TextRenderer.Text = score;
        }

        public void HideRank()
        {
            _isEqualRewards = true;
            RankStates_HideRank();
        }

        public Task ShowFadeInAnimationAsync(CancellationToken token)
        {
            // Posts the hide event and returns a task that the caller can await.
            return _leaderboardMachine.PostStateMachineEventAsync("hide", token);
        }

        public Task ShowFadeOutAnimationAsync(CancellationToken token)
        {
            // Posts the show event and returns a task that the caller can await.
            return _leaderboardMachine.PostStateMachineEventAsync("show", token);
        }
        
        private void OnScrollBarTouchEvent(WidgetNode arg1, Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            // The IsInState check keeps repeated touch events from resending down while already
            // pressed; an up event releases it.
            if (touchEvent is Monosyne.Events.TouchEvent && !_scrollBtnStates.IsInState(States.Down))
            {
                ScrollBtnStates_Down();
            }
            else if (touchEvent is Monosyne.Events.UpEvent)
            {
                ScrollBtnStates_Up();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The token source is cancelled before disposal so pending avatar work sees
            // cancellation; this runs only on the disposing path.
            if (disposing)
            {
                _userIconCancellationTokenSource.Cancel();
                _userIconCancellationTokenSource.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
