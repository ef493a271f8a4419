using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>Garbage (nothing won) lying on a tile of the slot 310 map; the pet clears it away.</summary>
    [NotUniquePerMoment(100)]
    [SceneResource("game310/slot/tilemap/garbage.object")]
    public class Slot310GarbageUiControl : Slot310PrizeUiControl
    {
        public Slot310GarbageUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
