/*
 * Concrete leaderboard row built from the user.object scene resource. InitializeComponents
 * resolves the row's nodes, and the abstract getters of the base row control return those fields.
 * SetFeatureInfo first picks a crown state from the rank, then lets the base class write the rank
 * and score text. TournamentsLeaderboardUserInfo builds row data with only the basic user, score,
 * rank and reward fields.
 */
using ZALVETIA.Common.Model;
using Monosyne.Components.Extension;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.Leaderboard
{
    /// <summary>
    /// Sets no divider, reward icons or images, so those stay at their null or false defaults.
    /// </summary>
    public class TournamentsLeaderboardUserInfo : TournamentsLeaderboardBaseUserInfo
    {
        public TournamentsLeaderboardUserInfo(string userId, string name, long score, int rank, string credentialValue, string avatar, string defaultAvatar, string credentialType, System.Collections.Generic.IList<Slots.Common.API.Model.Reward.BenefitInfo> skuList = null)
        :base(userId, name, score, rank, credentialValue, avatar, defaultAvatar, credentialType, skuList)
        {
        }
    }
    [SceneResource("Tournaments/Leaderboard/user.object"), NotUniquePerMoment(100)]

    public class TournamentsLeaderboardUserUiControl : TournamentsLeaderboardUserBaseUiControl
    {
        #region states
        /// <summary>
        /// Event names for the userPanelStates and statesCrowns machines. They must match the
        /// events defined in user.object.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Default = "default";
            public const string CrownOne = "crownOne";
            public const string CrownTwo = "crownTwo";
            public const string CrownThree = "crownThree";
            public const string UserPosition = "userPosition";
        }

    #endregion

        /// <summary>
        /// Assigned in InitializeComponents. The getters below return them, so they must be set
        /// before SetData runs.
        /// </summary>
        protected ControlNode _userPanelStates;
        protected RenderStatesNode _panelSP;
        protected BitmapTextNode _amountSP;
        protected RenderStatesNode _icon;
        protected BitmapTextNode _userName;
        protected ContainerNode _userIconHolder;
        protected ControlNode _statesCrowns;
        protected ContainerNode _panelSPHolder;
        protected ContainerNode _iconSPPanelHolder;
        protected ContainerNode _crownGHolder;
        protected ContainerNode _crownSHolder;
        protected ContainerNode _crownBHolder;
        protected BitmapTextNode _userPosition;

        public TournamentsLeaderboardUserUiControl(ContainerNode node, IUserAvatarProvider userAvatarProvider)
            :base(node, userAvatarProvider)
        {
        }

        /// <summary>
        /// Maps the base class's holders and text fields onto this scene's nodes.
        /// </summary>
        protected override ContainerNode GetFeatureIconHolder()
        {
            return _iconSPPanelHolder;
        }
        protected override ContainerNode GetScoreBackgroundHolder()
        {
            return _panelSPHolder;
        }
        protected override ContainerNode GetUserIconHolder()
        {
            return _userIconHolder;
        }
        protected override BitmapTextNode GetUserNameTextField()
        {
            return _userName;
        }

        protected override BitmapTextNode GetUserPositionTextField()
        {
            return _userPosition;
        }

        protected override BitmapTextNode GetUserPointsAmountTextField()
        {
            return _amountSP;
        }

        /// <summary>
        /// Ranks 1, 2 and 3 send the matching crown event. Every other value, including 0 or a
        /// negative rank, sends UserPosition. For example, rank 7 sends UserPosition and the base
        /// class then writes "7" into the position text.
        /// </summary>
        protected override void SetFeatureInfo(long score, int place, string dividerName, bool lastDivider)
        {
            switch (place)
            {
                case 1:
                    StatesCrowns_CrownOne();
                    break;
                case 2:
                    StatesCrowns_CrownTwo();
                    break;
                case 3:
                    StatesCrowns_CrownThree();
                    break;
                default:
                    StatesCrowns_UserPosition();
                    break;
            }
            // The state event is sent before the base call writes the text, so the crown or
            // position state is already chosen when the text is set.
            base.SetFeatureInfo(score, place, dividerName, lastDivider);
        }

        /// <summary>
        /// Show and hide the whole row panel. SetData does not call these.
        /// </summary>
        public void UserPanelStates_Show()
        {
            _userPanelStates.StateMachine.SendEvent(States.Show);
        }
        public void UserPanelStates_Hide()
        {
            _userPanelStates.StateMachine.SendEvent(States.Hide);
        }
        
        /// <summary>
        /// SetFeatureInfo never sends Default. It is only reached when a caller invokes it
        /// directly.
        /// </summary>
        public void StatesCrowns_Default()
        {
            _statesCrowns.StateMachine.SendEvent(States.Default);
        }
        public void StatesCrowns_CrownOne()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownOne);
        }
        public void StatesCrowns_CrownTwo()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownTwo);
        }
        public void StatesCrowns_CrownThree()
        {
            _statesCrowns.StateMachine.SendEvent(States.CrownThree);
        }
        public void StatesCrowns_UserPosition()
        {
            _statesCrowns.StateMachine.SendEvent(States.UserPosition);
        }
        /// <summary>
        /// panelSPHolder is found inside panelSP, iconSPPanelHolder inside icon, and the crown
        /// holders and position text inside statesCrowns. Each parent must be resolved before its
        /// children, and the base call runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _userPanelStates = _sceneObject.FindById<ControlNode>("userPanelStates");
            _panelSP = _userPanelStates.FindById<RenderStatesNode>("panelSP");
            _amountSP = _userPanelStates.FindById<BitmapTextNode>("amountSP");
            _icon = _userPanelStates.FindById<RenderStatesNode>("icon");
            _userName = _userPanelStates.FindById<BitmapTextNode>("userName");
            _userIconHolder = _userPanelStates.FindById<ContainerNode>("userIconHolder");
            _statesCrowns = _userPanelStates.FindById<ControlNode>("statesCrowns");
            _panelSPHolder = _panelSP.FindById<ContainerNode>("panelSPHolder");
            _iconSPPanelHolder = _icon.FindById<ContainerNode>("iconSPPanelHolder");
            _crownGHolder = _statesCrowns.FindById<ContainerNode>("crownGHolder");
            _crownSHolder = _statesCrowns.FindById<ContainerNode>("crownSHolder");
            _crownBHolder = _statesCrowns.FindById<ContainerNode>("crownBHolder");
            _userPosition = _statesCrowns.FindById<BitmapTextNode>("userPosition");
            base.InitializeComponents();
        }
    }
}
