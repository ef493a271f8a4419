using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene
{
    /// <summary>The slot 310 free spins scene (of the slot given by its id) that the free spins put over the slot.</summary>
    [DynamicSceneResource("game{0}/slot/freespins/scene.object")]
    public class Slot310FreeSpinsSceneControl : UiControl
    {
        public Slot310FreeSpinsSceneControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
