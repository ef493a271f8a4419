using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>The hidden chest on a tile of the slot 310 map: reaching it starts the pick bonus.</summary>
    [NotUniquePerMoment(100)]
    [SceneResource("game310/slot/tilemap/pick_bonus.object")]
    public class Slot310PickBonusUiControl : Slot310PrizeUiControl
    {
        public Slot310PickBonusUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
