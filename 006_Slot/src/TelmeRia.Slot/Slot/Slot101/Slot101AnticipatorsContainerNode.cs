using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot101
{
    /// <summary>The root node of 101's anticipators scene, which Slot101AnticipationActivatorComponent loads.</summary>
    public class Slot101AnticipatorsContainerNode : ContainerNode
    {
        public Slot101AnticipatorsContainerNode()
        {
        }

        public Slot101AnticipatorsContainerNode(IGame game) : base(game)
        {
        }
    }
}
