/*
 * Wraps the line element scene as a layout element with no nodes or behaviour of its own; it adds
 * nothing to the base initialization.
 */
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.History
{
    [NotUniquePerMoment(9)]
    [SceneResource("CollectiblesCommon/RecentChests/lineElement.object")]
    public class CollectiblesHistoryLineItem : LayoutElementUiControl
    {
        public CollectiblesHistoryLineItem(BoundsLayoutElementNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
