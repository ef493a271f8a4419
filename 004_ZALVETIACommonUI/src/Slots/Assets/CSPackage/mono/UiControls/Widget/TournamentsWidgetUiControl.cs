/*
 * Sidebar widget for tournaments that reports its height from a dedicated height node and exposes
 * the node that holds the tournament content.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Tournaments
{
    [SceneResource("WidgetSidebar/Widgets/tournaments.object")]
    public class TournamentsWidgetUiControl : WidgetUiControlBase
    {
        protected ControlNode      _heightWidget;
        protected ControlNode      _widgetHolder;

        /// <summary>
        /// Height comes from the heightWidget node's bounding rectangle, not from the root layout
        /// element.
        /// </summary>
        public override int WidgetHeight => _heightWidget.BoundingRect.Height;
        /// <summary>
        /// Exposes the widgetHolder ControlNode typed as a ContainerNode for callers that place
        /// children in it.
        /// </summary>
        public ContainerNode WidgetHolder => _widgetHolder;

        public TournamentsWidgetUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {}

        protected override void InitializeComponents()
        {
            _heightWidget = _sceneObject.FindById<ControlNode>("heightWidget");
            _widgetHolder = _sceneObject.FindById<ControlNode>("widgetHolder");
            base.InitializeComponents();
        }
    }
}
