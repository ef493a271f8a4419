/*
 * Wraps the vertical line element scene as a layout element whose size is taken from its inner
 * bounds node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.History
{
    [NotUniquePerMoment(45)]
    [SceneResource("CollectiblesCommon/RecentChests/verticalLineElement.object")]
    public class CollectiblesHistoryVerticalLineItem : LayoutElementUiControl
    {
        protected ControlNode _bounds;

        public CollectiblesHistoryVerticalLineItem(BoundsLayoutElementNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Copies the bounds node's rectangle onto the control so that the layout uses that
            // inner size; it relies on InitializeComponents having already found _bounds.
            this.BoundingRect = _bounds.BoundingRect;
        }

        protected override void InitializeComponents()
        {
            _bounds = _sceneObject.FindById<ControlNode>("bounds");
            base.InitializeComponents();
        }
    }
}
