using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Tutorial
{
    // One page of the palace tutorial: the page scene in the state of the page's number ("page1", "page2", ...);
    // the rooftop page, when the rooftop is open, in its own state.
    [NotUniquePerMoment(2)]
    [SceneResource("Palace/Tutorial/page.object")]
    public class PalaceTutorialPage : UiControl
    {
        public static class States
        {
            public const string PagePattern = "page{0}";
            public const string Rooftop = "rooftop";
        }

        protected ControlNode _pageStates;

        public PalaceTutorialPage(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SwitchPage(int pageIndex, bool isRooftopPage)
        {
            _pageStates.StateMachine.SendEvent(isRooftopPage ? States.Rooftop : string.Format(States.PagePattern, pageIndex + 1));
        }

        protected override void InitializeComponents()
        {
            _pageStates = _sceneObject.FindById<ControlNode>("pageStates");
            base.InitializeComponents();
        }
    }
}
