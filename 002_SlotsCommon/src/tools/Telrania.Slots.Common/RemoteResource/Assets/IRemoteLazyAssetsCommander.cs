/*
 * Lazy remote asset checks keyed by a UiControl type plus attribute values. They cover async
 * availability for an asset type, a synchronous downloaded check and a preload call, and each
 * generic parameter must derive from UiControl.
 */
using System.Threading.Tasks;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;

namespace Slots.Common.RemoteResource.Assets
{
    public interface IRemoteLazyAssetsCommander
    {
        Task<bool> IsAvailableResource<T>(RemoteAssetsType assetsType, params object[] attributeValues)
            where T : UiControl;
        
        bool IsDownloadedUiControl<T>(params object[] attributeValues)
            where T : UiControl;

        void Preload<T>(params object[] attributeValues)
            where T : UiControl;
    }
}
