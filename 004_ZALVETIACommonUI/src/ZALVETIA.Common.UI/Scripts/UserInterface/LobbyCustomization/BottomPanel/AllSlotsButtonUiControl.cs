/*
 * Wraps the all-slots button of the lobby bottom panel and drives three scene nodes by sending
 * string events to their state machines. The IBottomPanelItem calls (Intro, Outro, Static, Empty)
 * go to the allSlotsStates node. The Anim calls go to allSlotsAnim, which sits inside that node,
 * and AllSlotsButton_Up goes to the button itself. Every method dereferences a field set in
 * InitializeComponents, so none may run before it. RegisterToStatesApplier gives the service an
 * applier built on this control, and Dispose releases that applier.
 */
using System;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StatesApplierSystem;
using Slots.Common.StatesApplierSystem.StateAppliers;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    [SceneResource("LobbyCustomization/LobbyStructure/allSlots.object")]
    public class AllSlotsButtonUiControl : LayoutElementUiControl, IBottomPanelItem, IBottomCenterButton, IStatesApplierRegistration
    {
        protected ControlNode _allSlotsStates;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _allSlotsButton;
        protected ControlNode _allSlotsAnim;

        /// <summary>
        /// Handlers are attached straight to the button's Clicked event, so subscribing before
        /// InitializeComponents has found the button throws a NullReferenceException.
        /// </summary>
        public event Action BtnClicked
        {
            add => _allSlotsButton.Clicked += value;
            remove => _allSlotsButton.Clicked -= value;
        }

        public AllSlotsButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public void Intro()
        {
            AllSlotsStates_Intro();
        }

        public void Outro()
        {
            AllSlotsStates_Outro();
        }

        public void Static()
        {
            AllSlotsStates_Static();
        }

        public void Empty()
        {
            AllSlotsStates_Empty();
        }

        public void AnimSelect()
        {
            AllSlotsAnim_Select();
        }

        public void AnimEmpty()
        {
            AllSlotsAnim_Empty();
        }

        /// <summary>
        /// Event names shared by all three state machines, though each machine gets only some of
        /// them: Up goes only to the button, and Select, Active and Hide go only to allSlotsAnim.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Select = "select";
            public const string Active = "active";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        public void AllSlotsStates_Empty()
        {
            _allSlotsStates.StateMachine.SendEvent(States.Empty);
        }

        public void AllSlotsStates_Intro()
        {
            _allSlotsStates.StateMachine.SendEvent(States.Intro);
        }

        public void AllSlotsStates_Static()
        {
            _allSlotsStates.StateMachine.SendEvent(States.Static);
        }

        public void AllSlotsStates_Outro()
        {
            _allSlotsStates.StateMachine.SendEvent(States.Outro);
        }

        public void AllSlotsAnim_Empty()
        {
            _allSlotsAnim.StateMachine.SendEvent(States.Empty);
        }

        public void AllSlotsAnim_Select()
        {
            _allSlotsAnim.StateMachine.SendEvent(States.Select);
        }

        public void AllSlotsAnim_Active()
        {
            _allSlotsAnim.StateMachine.SendEvent(States.Active);
        }

        public void AllSlotsAnim_Hide()
        {
            _allSlotsAnim.StateMachine.SendEvent(States.Hide);
        }


        public void AllSlotsButton_Up()
        {
            _allSlotsButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Stays null until RegisterToStatesApplier runs, which is why Dispose uses a
        /// null-conditional call.
        /// </summary>
        private IStateApplier StateApplier { get; set; }

        public void RegisterToStatesApplier(IStatesApplierService statesApplierService)
        {
            // The applier wraps this control under the key lobby.allSlots and is kept here so
            // Dispose can release it.
            StateApplier = new LobbyNavigationButtonStateApplier(this, "lobby.allSlots");
            statesApplierService.RegisterStateApplier(StateApplier);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StateApplier?.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _allSlotsStates = _sceneObject.FindById<ControlNode>("allSlotsStates");
            _allSlotsButton = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("allSlotsButton");
            // allSlotsAnim is looked up inside allSlotsStates rather than the whole scene object,
            // so this line has to come after the allSlotsStates lookup.
            _allSlotsAnim = _allSlotsStates.FindById<ControlNode>("allSlotsAnim");

            base.InitializeComponents();
        }
    }
}
