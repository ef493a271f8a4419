using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotGame
{
    /// <summary>The root node of a slot's scene: the slot's scenes (sound, reels, components) are its children.</summary>
    public class SlotNode : ContainerNode
    {
        public SlotNode(IGame game) : base(game)
        {
        }
    }
}
