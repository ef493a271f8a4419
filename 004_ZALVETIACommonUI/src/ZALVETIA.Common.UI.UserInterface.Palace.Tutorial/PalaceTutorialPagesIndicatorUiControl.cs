/*
 * Finds the page dots and the previous and next buttons in the paging scene and exposes them, so
 * that a caller can drive the dots' page states directly. Each button moves between its "up" and
 * "dis" states through its own pair of methods.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Tutorial
{
    // The palace tutorial's paging: the page dots (a state per page) between the previous and next buttons.
    [SceneResource("Palace/Tutorial/paging.object")]
    public class PalaceTutorialPagesIndicatorUiControl : UiControl
    {
        /// <summary>
        /// Event names the button state machines accept; each method below sends one of them to one
        /// button.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ControlNode _pages;
        protected ButtonNode _prevBtn;
        protected ButtonNode _nextBtn;

        /// <summary>
        /// The nodes are exposed so the owner can work on them directly; they stay null until
        /// InitializeComponents has run.
        /// </summary>
        public ControlNode Pages => _pages;
        public ButtonNode PrevBtn => _prevBtn;
        public ButtonNode NextBtn => _nextBtn;

        public PalaceTutorialPagesIndicatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void PrevBtn_Up() => _prevBtn.StateMachine.SendEvent(States.Up);
        public void PrevBtn_Dis() => _prevBtn.StateMachine.SendEvent(States.Dis);
        public void NextBtn_Up() => _nextBtn.StateMachine.SendEvent(States.Up);
        public void NextBtn_Dis() => _nextBtn.StateMachine.SendEvent(States.Dis);

        protected override void InitializeComponents()
        {
            // Each node is looked up by its id in the scene object.
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _prevBtn = _sceneObject.FindById<ButtonNode>("prevBtn");
            _nextBtn = _sceneObject.FindById<ButtonNode>("nextBtn");
            base.InitializeComponents();
        }
    }
}
