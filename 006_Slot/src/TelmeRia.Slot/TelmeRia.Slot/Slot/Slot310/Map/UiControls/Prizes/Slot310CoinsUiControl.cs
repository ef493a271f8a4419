using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>Coins lying on a tile of the slot 310 map, won when the character reaches them.</summary>
    [NotUniquePerMoment(100)]
    [SceneResource("game310/slot/tilemap/coins.object")]
    public class Slot310CoinsUiControl : Slot310PrizeUiControl
    {
        public Slot310CoinsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
