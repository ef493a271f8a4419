using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>The wheel bonus lying on a tile of the slot 310 map: reaching it starts the wheel bonus.</summary>
    [NotUniquePerMoment(100)]
    [SceneResource("game310/slot/tilemap/wheel.object")]
    public class Slot310WheelUiControl : Slot310PrizeUiControl
    {
        public Slot310WheelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
