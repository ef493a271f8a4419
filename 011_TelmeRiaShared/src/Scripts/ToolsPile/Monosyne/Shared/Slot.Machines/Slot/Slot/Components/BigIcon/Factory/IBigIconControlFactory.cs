using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon.Control;
using JetBrains.Annotations;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.BigIcon.Factory
{
    /// <summary>
    /// The factory to create the prefab
    /// </summary>
    public interface IBigIconControlFactory
    {
        /// <summary>
        /// Build the big icon
        /// </summary>
        /// <param name="data"> The info about big icon </param>
        /// <returns> The created node </returns>
        [ItemNotNull]Task<IBigIconUiControl> CreateAsync([NotNull]BigIconDto data, CancellationToken token);
    }
}
