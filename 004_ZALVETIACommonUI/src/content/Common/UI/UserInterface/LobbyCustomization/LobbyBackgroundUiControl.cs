/*
 * Exposes a lobby background scene object as four fixed events (intro, static, outro, empty) sent
 * to the state machine of its backgroundStates node. InitializeComponents resolves that node and
 * the bgStates container beneath it before calling the base implementation.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    [SceneResource("LobbyCustomization/Background/background.object", AsyncStates.LoadingAtStart)]
    public class LobbyBackgroundUiControl : UiControl
    {
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Empty = "empty";
        }
        
        protected ControlNode _backgroundStates;
        protected ContainerNode _bgStates;
        
        public LobbyBackgroundUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Each of these methods only sends its event; whether a transition is valid from the
        /// current state is left to the state machine and not checked here.
        /// </summary>
        public void BackgroundStates_Intro()
        {
            _backgroundStates.StateMachine.SendEvent("intro");
        }

        public void BackgroundStates_Static()
        {
            _backgroundStates.StateMachine.SendEvent("static");
        }

        public void BackgroundStates_Outro()
        {
            _backgroundStates.StateMachine.SendEvent("outro");
        }

        public void BackgroundStates_Empty()
        {
            _backgroundStates.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// backgroundStates must be found first, because bgStates is searched beneath it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundStates = _sceneObject.FindById<ControlNode>("backgroundStates");
            _bgStates = _backgroundStates.FindById<ContainerNode>("bgStates");
            
            base.InitializeComponents();
        }
    }
}
