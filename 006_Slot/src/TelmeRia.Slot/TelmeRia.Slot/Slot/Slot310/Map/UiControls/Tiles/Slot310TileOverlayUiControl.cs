using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Tiles
{
    /// <summary>A decoration over an empty tile of the slot 310 map, one of its variants (0..2).</summary>
    [NotUniquePerMoment(100)]
    [DynamicSceneResource("game310/slot/tilemap/tiles/overlay_{0}.object")]
    public class Slot310TileOverlayUiControl : UiControl
    {
        public Slot310TileOverlayUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
