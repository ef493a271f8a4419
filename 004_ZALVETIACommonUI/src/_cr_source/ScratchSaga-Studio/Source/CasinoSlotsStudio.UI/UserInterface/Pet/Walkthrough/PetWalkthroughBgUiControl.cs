/*
 * Controls the walkthrough background by sending fixed events to the state machines of two nested
 * nodes, the outer background states node and the inner bg node. InitializeComponents finds
 * backgroundStates in the scene, then bg inside it and bgHolder inside bg, and the event methods
 * rely on those fields being set.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Walkthrough
{
    [DynamicSceneResource("{PetDino}/Walkthrough/Background.object")]
    public class PetWalkthroughBgUiControl : UiControl
    {
        #region Variables

        protected ControlNode _backgroundStates;
        protected ControlNode _bg;
        protected ContainerNode _bgHolder;

        #endregion

        #region Constructors

        /// <summary>
        /// These constants match the event strings, but the methods use literals of their own.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Shadow = "shadow";
            public const string Static = "static";
            public const string ShowShadow = "show_shadow";
            public const string HideShadow = "hide_shadow";
        }

        public PetWalkthroughBgUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void BackgroundStates_Default()
        {
            _backgroundStates.StateMachine.SendEvent("default");
        }

        public void BackgroundStates_Show()
        {
            _backgroundStates.StateMachine.SendEvent("show");
        }

        public void BackgroundStates_Shadow()
        {
            _backgroundStates.StateMachine.SendEvent("shadow");
        }

        public void Bg_Static()
        {
            _bg.StateMachine.SendEvent("static");
        }

        public void Bg_ShowShadow()
        {
            _bg.StateMachine.SendEvent("show_shadow");
        }

        public void Bg_HideShadow()
        {
            _bg.StateMachine.SendEvent("hide_shadow");
        }

        /// <summary>
        /// Parent-first lookup: each search runs on the node found on the line before, then base
        /// initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundStates = _sceneObject.FindById<ControlNode>("backgroundStates");
            _bg = _backgroundStates.FindById<ControlNode>("bg");
            _bgHolder = _bg.FindById<ContainerNode>("bgHolder");

            base.InitializeComponents();
        }

        #endregion
    }
}
