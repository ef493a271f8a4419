/*
 * Wraps the rewards popup scene named in the SceneResource attribute and gives typed access to its
 * nodes. InitializeComponents finds each node by id, searching child nodes inside their parent,
 * and every setter and event wrapper then uses those cached fields, so none of them can be called
 * before initialization. The friend name and friend count are written straight into their text
 * renderers. Which text variant is visible is chosen separately, by sending an event to the
 * statesText state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Referrals
{
    [SceneResource("Referrals/RewardsPopup/popup.object")]
    public class ReferralsRewardsPopupUiControl : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Event names that the scene's state machines accept. The methods below pass the same
        /// strings as literals instead of using these constants, so renaming an event means
        /// changing both places.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string WithoutFriends = "withoutFriends";
            public const string NameFriend = "nameFriend";
            public const string AmountFriend = "amountFriend";
        }

        protected ControlNode _scaleReward;
        protected ButtonNode _collectBtn;
        protected ControlNode _statesText;
        protected ControlNode _coinsAnimHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected MultilineBitmapTextNode _nameText;
        protected MultilineBitmapTextNode _amountText;

        public ControlNode AnimationHolder => _coinsAnimHolder;
        public ButtonNode CollectButton => _collectBtn;
        public LinearLayoutGroupNode PrizeLine => _prizeLine;

        public ReferralsRewardsPopupUiControl(ContainerNode node)
            : base(node)
        {
        }


        public void SetNumberOfFriends(int amount)
        {
            // Writes to the renderer's Number property, not Text, so the count is passed as an int
            // and is not formatted here.
            _amountText.TextRenderer.Number = amount;
        }

        public void SetFriendsName(string name)
        {
            _nameText.TextRenderer.Text = name;
        }

        public override bool OnNavigateBack()
        {
            // Returns true on every call, without sending a state event or closing anything
            // itself.
            return true;
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        public void StatesText_WithoutFriends()
        {
            _statesText.StateMachine.SendEvent("withoutFriends");
        }

        public void StatesText_NameFriend()
        {
            _statesText.StateMachine.SendEvent("nameFriend");
        }

        public void StatesText_AmountFriend()
        {
            _statesText.StateMachine.SendEvent("amountFriend");
        }

        protected override void InitializeComponents()
        {
            _scaleReward = _sceneObject.FindById<ControlNode>("scaleReward");
            _collectBtn = _sceneObject.FindById<ButtonNode>("collectBtn");
            _statesText = _sceneObject.FindById<ControlNode>("statesText");
            _coinsAnimHolder = _sceneObject.FindById<ControlNode>("coinsAnimHolder");
            // prizeLine is searched inside scaleReward, and the two text nodes inside statesText,
            // so those parent fields must be assigned before these lookups.
            _prizeLine = _scaleReward.FindById<LinearLayoutGroupNode>("prizeLine");
            _nameText = _statesText.FindById<MultilineBitmapTextNode>("nameText");
            _amountText = _statesText.FindById<MultilineBitmapTextNode>("amountText");
            // The base initialization runs only after every field of this class has been assigned.
            base.InitializeComponents();
        }
    }
}
