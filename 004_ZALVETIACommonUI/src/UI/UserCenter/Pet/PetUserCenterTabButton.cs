/*
 * Drives the pet tab button of the user center and implements IOverlayingButton by exposing three
 * child nodes for other code to use. InitializeComponents finds petBtn in the loaded scene and the
 * other nodes inside it, then the base class takes over through the Button override. Lifecycle
 * states from the base class become events on the button's state machine. The tooltip node has its
 * own default, show and hide events.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Pet
{
    [SceneResource(@"UserCenterTabButtons/PetIcon/icon.object")]
    public class PetUserCenterTabButton : BaseUserCenterTabButtonUiControl, IOverlayingButton
    {
        /// <summary>
        /// These are the event names for the button and tooltip state machines, kept here only as
        /// constants. The send methods below use their own string literals, so the two must change
        /// together.
        /// </summary>
        public static class States
        {
            public const string PetCommon = "petCommon";
            public const string Empty = "empty";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DisTxt = "DisTxt";
            public const string DisNoTxt = "DisNoTxt";
            public const string MaintenanceTxt = "maintenanceTxt";
            public const string MaintenanceNoTxt = "maintenanceNoTxt";
            public const string Loading = "Loading";
            public const string Disable = "disable";
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        public PetUserCenterTabButton(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        protected Monosyne.Scene.V3.Widgets.ButtonNode _petBtn;
        protected Monosyne.Scene.V3.RenderStatesNode _imageHolder;
        protected Monosyne.Scene.V3.ControlNode _timerHolder;
        protected Monosyne.Scene.V3.ControlNode _tooltip;

        protected override ButtonNode Button => _petBtn;
        
        /// <summary>
        /// These accessors return the nodes stored by InitializeComponents, so they are null until
        /// it has run. TimerPlaceholder hands out the timer holder typed as a ContainerNode.
        /// </summary>
        public ContainerNode TimerPlaceholder => _timerHolder;
        public ControlNode Tooltip => _tooltip;
        public RenderStatesNode ImageHolder => _imageHolder;

        public override void SetStateLoading() => PetBtn_Loading();
        public override void SetStateMaintenance() => PetBtn_MaintenanceTxt();
        /// <summary>
        /// Locked and disabled both send DisTxt. The separate disable event is sent only through
        /// PetBtn_Disable.
        /// </summary>
        public override void SetStateLocked() => PetBtn_DisTxt();
        public override void SetStateReady() => PetBtn_Up();
        public override void SetStateDisabled() => PetBtn_DisTxt();
        /// <summary>
        /// Each sender fires one fixed event on the button's state machine and does not check the
        /// current state, so calling one twice sends its event twice.
        /// </summary>
        public void PetBtn_PetCommon() => ((ControlNode)_petBtn).StateMachine.SendEvent("petCommon");
        public void PetBtn_Empty() => ((ControlNode)_petBtn).StateMachine.SendEvent("empty");
        public void PetBtn_NoSoundHover() => ((ControlNode)_petBtn).StateMachine.SendEvent("noSoundHover");
        public void PetBtn_YesSoundHover() => ((ControlNode)_petBtn).StateMachine.SendEvent("yesSoundHover");
        public void PetBtn_Up() => ((ControlNode)_petBtn).StateMachine.SendEvent("up");
        public void PetBtn_DisTxt() => ((ControlNode)_petBtn).StateMachine.SendEvent("DisTxt");
        public void PetBtn_DisNoTxt() => ((ControlNode)_petBtn).StateMachine.SendEvent("DisNoTxt");
        public void PetBtn_MaintenanceTxt() => ((ControlNode)_petBtn).StateMachine.SendEvent("maintenanceTxt");
        public void PetBtn_MaintenanceNoTxt() => ((ControlNode)_petBtn).StateMachine.SendEvent("maintenanceNoTxt");
        public void PetBtn_Loading() => ((ControlNode)_petBtn).StateMachine.SendEvent("Loading");
        public void PetBtn_Disable() => ((ControlNode)_petBtn).StateMachine.SendEvent("disable");
        public void Tooltip_Default() => _tooltip.StateMachine.SendEvent("default");
        public void Tooltip_Show() => _tooltip.StateMachine.SendEvent("show");
        public void Tooltip_Hide() => _tooltip.StateMachine.SendEvent("hide");

        /// <summary>
        /// imageHolder, timerHolder and tooltip are all searched for inside petBtn, so petBtn has
        /// to be found first. Base initialization runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _petBtn = _sceneObject.FindById<ButtonNode>("petBtn");
            _imageHolder = _petBtn.FindById<RenderStatesNode>("imageHolder");
            _timerHolder = _petBtn.FindById<ControlNode>("timerHolder");
            _tooltip = _petBtn.FindById<ControlNode>("tooltip");
            base.InitializeComponents();
        }
    }
}
