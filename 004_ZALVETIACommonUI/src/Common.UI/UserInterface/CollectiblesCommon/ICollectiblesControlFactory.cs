/*
 * Creates and initializes UiControl subclasses asynchronously. The plain and dynamic-asset
 * families each offer three overloads: params attribute values, a cancellation token before the
 * params values, or a ContainerNode holder.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon
{
    public interface ICollectiblesControlFactory
    {
        Task<T> CreateAndInitializeAsync<T>(params object[] attributeValues) where T : UiControl;
        Task<T> CreateAndInitializeAsync<T>(CancellationToken cancellationToken, params object[] attributeValues) where T : UiControl;
        /// <summary>
        /// A call with a single ContainerNode argument binds to this overload rather than the
        /// params one, because C# prefers the non-expanded match.
        /// </summary>
        Task<T> CreateAndInitializeAsync<T>(ContainerNode holder) where T : UiControl;
        Task<T> CreateAndInitializeDynamicAssetAsync<T>(params object[] attributeValues) where T : UiControl;
        Task<T> CreateAndInitializeDynamicAssetAsync<T>(CancellationToken cancellationToken, params object[] attributeValues) where T : UiControl;
        Task<T> CreateAndInitializeDynamicAssetAsync<T>(ContainerNode holder) where T : UiControl;
    }
}
