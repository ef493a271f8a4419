/*
 * Drives a generic user-center tab icon whose scene file is chosen at load time from a path that
 * contains a placeholder segment. Only two nodes are looked up, rootIcon and the TabButton inside
 * it, and the base class reaches that button through the Button override. Each lifecycle state
 * from the base class becomes one event on the button's state machine. The other senders expose
 * the remaining events for direct use.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [NotUniquePerMoment(6), DynamicSceneResource(@"UserCenterTabButtons/{TelraniaRewards}Icon/icon.object")]
    public class UserCenterTabButtonUiControl : BaseUserCenterTabButtonUiControl
    {
        public UserCenterTabButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected Monosyne.Scene.V3.Layout.BoundsLayoutElementNode _rootIcon;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _tabButton;

        /// <summary>
        /// These are the event names of the button's state machine. The senders below repeat them
        /// as literals, so both must change together.
        /// </summary>
        public static class States {
            public const string TelraniaRewards = "telraniaRewards";
            public const string Empty = "empty";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
        }
        protected override ButtonNode Button => _tabButton;

        public override void SetStateLoading() => TabButton_Loading();
        public override void SetStateMaintenance() => TabButton_MaintenanceTxt();
        public override void SetStateReady() => TabButton_Up();
        /// <summary>
        /// Locked and disabled share DisTxt, so this control shows the two states the same way.
        /// </summary>
        public override void SetStateLocked() => TabButton_DisTxt();
        public override void SetStateDisabled() => TabButton_DisTxt();
        /// <summary>
        /// Like every sender here, this one fires its event without checking the current state. The
        /// telraniaRewards and empty events are not used by any SetState override.
        /// </summary>
        public void TabButton_TelraniaRewards() => ((ControlNode)_tabButton).StateMachine.SendEvent("telraniaRewards");
        public void TabButton_Empty() => ((ControlNode)_tabButton).StateMachine.SendEvent("empty");
        public void TabButton_NoSoundHover() => ((ControlNode)_tabButton).StateMachine.SendEvent("noSoundHover");
        public void TabButton_YesSoundHover() => ((ControlNode)_tabButton).StateMachine.SendEvent("yesSoundHover");
        public void TabButton_Up() => ((ControlNode)_tabButton).StateMachine.SendEvent("up");
        public void TabButton_DisTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("DisTxt");
        public void TabButton_DisNoTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("DisNoTxt");
        public void TabButton_MaintenanceTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("maintenanceTxt");
        public void TabButton_MaintenanceNoTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("maintenanceNoTxt");
        public void TabButton_Loading() => ((ControlNode)_tabButton).StateMachine.SendEvent("Loading");

        /// <summary>
        /// TabButton is searched for inside rootIcon, so this order matters. Base initialization
        /// runs last, once Button can return the found node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rootIcon = _sceneObject.FindById<BoundsLayoutElementNode>("rootIcon");
            _tabButton = _rootIcon.FindById<ButtonNode>("TabButton");
            base.InitializeComponents();
        }
    }
}
