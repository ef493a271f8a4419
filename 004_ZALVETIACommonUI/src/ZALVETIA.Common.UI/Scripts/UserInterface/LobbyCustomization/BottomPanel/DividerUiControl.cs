/*
 * Bottom-panel divider whose four IBottomPanelItem calls each forward to the matching
 * DividerStates_ method. That method sends the event of the same name to the state machine of the
 * dividerStates node. The node is found in InitializeComponents, so no lifecycle call may run
 * before it.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    [SceneResource("LobbyCustomization/LobbyStructure/divider.object")]
    [NotUniquePerMoment(2)]
    public class DividerUiControl : LayoutElementUiControl, IBottomPanelItem
    {
        protected ControlNode _dividerStates;

        public DividerUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public void Intro()
        {
            DividerStates_Intro();
        }

        public void Outro()
        {
            DividerStates_Outro();
        }

        public void Static()
        {
            DividerStates_Static();
        }

        public void Empty()
        {
            DividerStates_Empty();
        }
        
        /// <summary>
        /// Event strings the divider's state machine reacts to, one for each lifecycle call: Intro
        /// sends intro, Outro sends outro, and so on.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
        }

        public void DividerStates_Empty()
        {
            _dividerStates.StateMachine.SendEvent(States.Empty);
        }

        public void DividerStates_Intro()
        {
            _dividerStates.StateMachine.SendEvent(States.Intro);
        }

        public void DividerStates_Static()
        {
            _dividerStates.StateMachine.SendEvent(States.Static);
        }

        public void DividerStates_Outro()
        {
            _dividerStates.StateMachine.SendEvent(States.Outro);
        }

        protected override void InitializeComponents()
        {
            // Looked up by id in the loaded scene object; every state method above depends on this
            // field being set.
            _dividerStates = _sceneObject.FindById<ControlNode>("dividerStates");

            base.InitializeComponents();
        }
    }
}
