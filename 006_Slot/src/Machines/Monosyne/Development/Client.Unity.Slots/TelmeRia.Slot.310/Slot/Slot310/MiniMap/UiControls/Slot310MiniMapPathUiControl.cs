/*
 * Mini-map path segment loaded from a dynamic scene resource; the item factory creates it with a
 * direction string argument and places it, and it adds no behaviour of its own.
 */
using TelmeRia.Shared.TileMapInfra.MiniMap;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls
{
    
    [NotUniquePerMoment(650)]
    [DynamicSceneResource("game310/slot/popups/minimap/path_{start}.object")]
    public class Slot310MiniMapPathUiControl: UiControl
    {
        public Slot310MiniMapPathUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
