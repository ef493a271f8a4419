/*
 * Specializes BaseRenderObjectComponent so the built icons object is stored in
 * MachineEnvironment.AnimIconRenderObject and attached under the node named by AnimIconHolderName.
 */
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.EnvironmentComponents
{
    class AnimRenderObjectComponent : BaseRenderObjectComponent
    {
        protected override IReelsIconsObject ReelsIconsObject
        {
            get => MachineEnvironment.AnimIconRenderObject;
            set => MachineEnvironment.AnimIconRenderObject = value;
        }

        /// <summary>
        /// Searched anew on each read. The base ProcessEnvironment sets _resourceConvention before
        /// it reads this.
        /// </summary>
        protected override ContainerNode ReelsIconsHolder
            => MachineEnvironment.SlotScene.BfSearch<ContainerNode>(_resourceConvention.AnimIconHolderName);
    }
}
