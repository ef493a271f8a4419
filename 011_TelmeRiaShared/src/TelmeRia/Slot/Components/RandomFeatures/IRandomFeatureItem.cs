using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// Provides access to the <see cref="IRandomFeatureItem"/> functionality.
    /// </summary>
    public interface IRandomFeatureItem
    {
        /// <summary>
        /// The information about the type of feature.
        /// </summary>
        RandomFeatureType FeatureType { get; }
        
        /// <summary>
        /// It triggeres <see cref="IRandomFeatureItem"/>.
        /// </summary>
        Task TriggerAsync();
    }
}
