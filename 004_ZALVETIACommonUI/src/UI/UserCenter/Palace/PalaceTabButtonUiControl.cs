/*
 * Drives a user-center tab button whose icon also carries a collect indicator, by sending named
 * events to the state machines of two scene nodes. InitializeComponents walks the loaded scene
 * from rootIcon to TabButton to collect, and the base class then works through the Button
 * override. The SetState overrides turn the base class's lifecycle states into button events,
 * while SetCollectReady and SetCollectOngoing switch only the collect node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Palace
{
    [SceneResource(@"UserCenterTabButtons/PalaceIcon/icon.object")]
    public class PalaceTabButtonUiControl : BaseUserCenterTabButtonUiControl
    {
        public PalaceTabButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// These are the event names understood by the button and collect state machines. The send
        /// methods below pass their own string literals, not these constants, so renaming a state
        /// means changing both places.
        /// </summary>
        public static class States {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
            public const string Default = "default";
            public const string Active = "active";
        }
        
        protected Monosyne.Scene.V3.Layout.BoundsLayoutElementNode _rootIcon;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _tabButton;
        protected Monosyne.Scene.V3.ControlNode _collect;
        protected override ButtonNode Button => _tabButton;

        public override void SetStateLoading() => TabButton_Loading();
        public override void SetStateMaintenance() => TabButton_MaintenanceTxt();

        /// <summary>
        /// Locked and disabled look the same here. Both show the disabled-with-text button and put
        /// the collect indicator back to default, so locking a tab drops any active collect
        /// indicator.
        /// </summary>
        public override void SetStateLocked()
        {
            TabButton_DisTxt();
            Collect_Default();
        }
        
        public override void SetStateReady() => TabButton_Up();

        public void SetCollectReady() => Collect_Active();
        
        public void SetCollectOngoing() => Collect_Default();
        
        public override void SetStateDisabled()
        {
            TabButton_DisTxt();
            Collect_Default();
        }
        
        /// <summary>
        /// The ButtonNode is reached through its ControlNode view to get its state machine. Each
        /// sender fires one fixed event without checking the current state.
        /// </summary>
        public void TabButton_NoSoundHover() => ((ControlNode)_tabButton).StateMachine.SendEvent("noSoundHover");
        public void TabButton_YesSoundHover() => ((ControlNode)_tabButton).StateMachine.SendEvent("yesSoundHover");
        public void TabButton_Up() => ((ControlNode)_tabButton).StateMachine.SendEvent("up");
        public void TabButton_DisTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("DisTxt");
        public void TabButton_DisNoTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("DisNoTxt");
        public void TabButton_MaintenanceTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("maintenanceTxt");
        public void TabButton_MaintenanceNoTxt() => ((ControlNode)_tabButton).StateMachine.SendEvent("maintenanceNoTxt");
        public void TabButton_Loading() => ((ControlNode)_tabButton).StateMachine.SendEvent("Loading");
        public void Collect_Default() => _collect.StateMachine.SendEvent("default");
        public void Collect_Active() => _collect.StateMachine.SendEvent("active");

        /// <summary>
        /// Each lookup searches inside the node found just before it, so this order is required.
        /// Base initialization comes last so that it runs after Button and the other fields are
        /// set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rootIcon = _sceneObject.FindById<BoundsLayoutElementNode>("rootIcon");
            _tabButton = _rootIcon.FindById<ButtonNode>("TabButton");
            _collect = _tabButton.FindById<ControlNode>("collect");
            base.InitializeComponents();
        }
    }
}
