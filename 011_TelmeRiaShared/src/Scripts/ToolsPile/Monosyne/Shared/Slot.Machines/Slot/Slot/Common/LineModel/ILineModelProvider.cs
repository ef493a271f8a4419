using TelmeRia.Core.Lines;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Common.LineModel
{
    /// <summary>
    /// Provides the <see cref="ILineModel"/> by the resources.
    /// </summary>
    public interface ILineModelProvider
    {
        /// <summary>
        /// <seealso cref="ILineModel"/>
        /// </summary>
        ILineModel Create(ContainerNode scene, IResourceFactory resourceFactory, IResourceNameConvention resourceConvention);
    }
}
