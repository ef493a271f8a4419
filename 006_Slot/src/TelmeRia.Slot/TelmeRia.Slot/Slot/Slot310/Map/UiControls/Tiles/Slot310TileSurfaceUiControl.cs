using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Tiles
{
    /// <summary>A ground tile of the slot 310 map, of the scene its tile tag names.</summary>
    [NotUniquePerMoment(500)]
    [DynamicSceneResource("game310/slot/tilemap/tiles/{surface}.object")]
    public class Slot310TileSurfaceUiControl : UiControl
    {
        public Slot310TileSurfaceUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
