using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes
{
    /// <summary>
    /// A chest lying on a tile of the slot 310 map; it opens (Win) when the character reaches it, and the prize
    /// inside (coins, free spins or a jackpot) is played by the chest's controllers.
    /// </summary>
    [NotUniquePerMoment(100)]
    [SceneResource("game310/slot/tilemap/chest.object")]
    public class Slot310ChestUiControl : Slot310PrizeUiControl
    {
        public Slot310ChestUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
