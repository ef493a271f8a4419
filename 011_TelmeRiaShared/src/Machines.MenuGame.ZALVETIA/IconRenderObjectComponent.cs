/*
 * Binds the base render component to the environment. The icons render object is read from and
 * written to MachineEnvironment.IconRenderObject, and the holder is looked up by BfSearch on the
 * slot scene by the convention's icons holder name on every read.
 */
using TelmeRia.Core.BaseGame;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.EnvironmentComponents
{
    class IconRenderObjectComponent : BaseRenderObjectComponent
    {
        protected override IReelsIconsObject ReelsIconsObject
        {
            get { return MachineEnvironment.IconRenderObject; }
            set { MachineEnvironment.IconRenderObject = value; }
        }

        protected override ContainerNode ReelsIconsHolder
        {
            get { return MachineEnvironment.SlotScene.BfSearch<ContainerNode>(_resourceConvention.IconsHolderName); }
        }
    }
}
