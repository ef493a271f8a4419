/*
 * Mini-map surface tile loaded from its scene resource; the item factory creates it and places it
 * by column and row.
 */
using TelmeRia.Shared.TileMapInfra.MiniMap;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls
{
    [NotUniquePerMoment(650)]
    [SceneResource("game310/slot/popups/minimap/surface.object")]
    public class Slot310TileMiniMapUiControl: UiControl
    {
        public Slot310TileMiniMapUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
