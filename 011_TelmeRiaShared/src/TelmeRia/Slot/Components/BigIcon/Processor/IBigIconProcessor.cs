using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.BigIcon.Processor
{
    /// <summary>
    /// This interface is bridge between big icon components and other scene object. 
    /// <seealso cref="ContainerNode"/>
    /// </summary>
    public interface IBigIconProcessor
    {
        /// <summary>
        /// Process of the big icon icon component
        /// </summary>
        Task ProcessIconsAsync(CancellationToken token);
    }
}
