using System.Threading.Tasks;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    // The left side panel's feature switch button when the features come in groups (its switch button inside
    // "switchStates"): it shows and hides, and its
    // paging shows how many groups there are ("pages{count}") and which is current ("page{number}").
    [SceneResource("SlotPanels/LeftSideInteractivePanel/featuresSwitchButtonWithGroups.object")]
    public class LeftSidePanelFeaturesSwitchButtonWithGroupsUiControl : LeftSidePanelFeaturesSwitchButton
    {
        public new static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string PagesPattern = "pages{0}";
            public const string PagePattern = "page{0}";
        }

        protected ControlNode _switchStates;
        protected ControlNode _paging;

        public LeftSidePanelFeaturesSwitchButtonWithGroupsUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        public Task ShowAsync() => _switchStates.PostStateMachineEventAsync(States.Show);

        public Task HideAsync() => _switchStates.PostStateMachineEventAsync(States.Hide);

        public Task SetPagesCount(int count) => _paging.PostStateMachineEventAsync(string.Format(States.PagesPattern, count));

        public Task SetCurrPage(int pageNumber) => _paging.PostStateMachineEventAsync(string.Format(States.PagePattern, pageNumber));

        protected override void InitializeComponents()
        {
            _switchStates = _sceneObject.FindById<ControlNode>("switchStates");
            _paging = _switchStates.FindById<ControlNode>("paging");
            base.InitializeComponents();
        }
    }
}
