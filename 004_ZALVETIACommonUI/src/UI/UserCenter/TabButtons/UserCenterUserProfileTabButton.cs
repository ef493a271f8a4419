/*
 * Drives the user-profile tab button and exposes a holder node for its avatar image. Unlike the
 * other tab buttons, each lifecycle state from the base class sends its own lower-case event, so
 * locked and disabled are distinct. InitializeComponents finds the button, then ikNode_1 inside
 * it, then mainAvatarPlaceholder inside that, before the base class runs.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [SceneResource(@"UserCenterTabButtons/UserProfile/icon.object")]
    public class UserCenterUserProfileTabButton : BaseUserCenterTabButtonUiControl
    {
        public UserCenterUserProfileTabButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// These are the event names for the button's state machine. rightPanel is sent only
        /// through UserProfileBtn_RightPanel, since no SetState override uses it.
        /// </summary>
        public static class States {
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Maintenance = "maintenance";
            public const string Loading = "loading";
            public const string Locked = "locked";
            public const string RightPanel = "rightPanel";
        }
        

        protected Monosyne.Scene.V3.Widgets.ButtonNode _userProfileBtn;
        protected Monosyne.Scene.V3.ColorCorrectionNode _ikNode_1;
        protected Monosyne.Scene.V3.ContainerNode _mainAvatarPlaceholder;
        protected override ButtonNode Button => _userProfileBtn;
        /// <summary>
        /// Returns the node stored by InitializeComponents, so it is null before that method has
        /// run.
        /// </summary>
        public ContainerNode BackgroundImageHolder => _mainAvatarPlaceholder;

        public override void SetStateLoading() => UserProfileBtn_Loading();
        public override void SetStateMaintenance() => UserProfileBtn_Maintenance();
        public override void SetStateLocked() => UserProfileBtn_Locked();
        public override void SetStateReady() => UserProfileBtn_Up();
        public override void SetStateDisabled() => UserProfileBtn_Dis();
        public void UserProfileBtn_Up() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("up");
        public void UserProfileBtn_Dis() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("dis");
        public void UserProfileBtn_Maintenance() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("maintenance");
        public void UserProfileBtn_Loading() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("loading");
        public void UserProfileBtn_Locked() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("locked");
        public void UserProfileBtn_RightPanel() => ((ControlNode)_userProfileBtn).StateMachine.SendEvent("rightPanel");

        /// <summary>
        /// Each lookup searches inside the node found just before it. Reordering these lines would
        /// call FindById on a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _userProfileBtn = _sceneObject.FindById<ButtonNode>("UserProfileBtn");
            _ikNode_1 = _userProfileBtn.FindById<ColorCorrectionNode>("ikNode_1");
            _mainAvatarPlaceholder = _ikNode_1.FindById<ContainerNode>("mainAvatarPlaceholder");
            base.InitializeComponents();
        }
    }
}
