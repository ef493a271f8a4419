/*
 * Binds the empty-space map platform scene object to a UiControl. Beyond the resource attribute
 * and handing the root node to the base class, it adds no behaviour or nodes of its own.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Particle;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Map
{
    [DynamicSceneResource("ReelTravelers/Map/emptySpace.object")]
    public class ReelTravelersMapEmptySpacePlatformItemUiControl : UiControl
    {
        public ReelTravelersMapEmptySpacePlatformItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
        }
    }
}
