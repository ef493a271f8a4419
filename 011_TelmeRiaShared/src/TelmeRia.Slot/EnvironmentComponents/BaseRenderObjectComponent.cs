/*
 * Base for components that build an IconsNode and place it at the position of the slot start
 * holder inside the icons holder. It hands the node to the subclass through ReelsIconsObject and
 * attaches it under the subclass's ReelsIconsHolder.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.EnvironmentComponents
{
    abstract class BaseRenderObjectComponent : EnvironmentComponent
    {
        protected IResourceNameConvention _resourceConvention;
        protected abstract IReelsIconsObject ReelsIconsObject { get; set; }
        protected abstract ContainerNode ReelsIconsHolder { get; }

        public override void ProcessEnvironment()
        {
            // Must be assigned first, because subclasses look up their holder through this
            // convention when ReelsIconsHolder is read.
            _resourceConvention = MachineEnvironment.SlotParams.ResourceConvention;

            var iconsHolder = MachineEnvironment.SlotScene.BfSearch<ContainerNode>(_resourceConvention.IconsHolderName);

            var icons = new IconsNode(MachineEnvironment.Game);
            icons.Node.Initialize();
            // Copies only the position. The node stays a child of ReelsIconsHolder, not of the
            // icons holder searched here.
            icons.Node.TransformModel.Position = iconsHolder.BfSearch<AbstractNode>(_resourceConvention.SlotStartHolderName).TransformModel.Position;

            ReelsIconsObject = icons;

            ReelsIconsHolder.AddChild(icons.Node);
        }
    }
}
