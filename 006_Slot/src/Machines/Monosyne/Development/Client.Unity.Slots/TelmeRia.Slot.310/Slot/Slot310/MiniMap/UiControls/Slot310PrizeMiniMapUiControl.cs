/*
 * Mini-map prize marker loaded from a dynamic scene resource; the item factory creates it with the
 * prize id as argument, then sets its position and draw order.
 */
using TelmeRia.Shared.TileMapInfra.MiniMap;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls
{
    
    [NotUniquePerMoment(650)]
    [DynamicSceneResource("game310/slot/popups/minimap/prize_{1}.object")]
    public class Slot310PrizeMiniMapUiControl: UiControl
    {
        public Slot310PrizeMiniMapUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
