/*
 * Checks and steers remote asset downloads by RemoteAssetsType. It offers an async availability
 * check that takes a silent mode, a synchronous downloaded check and a prioritization hook.
 * RemoteAssetsSilentMode is a bit set over an overlay bit and an error popup bit.
 */
using System.Threading.Tasks;
using Slots.Common.PaymentsV2.NPS;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets
{
    public interface IRemoteAssetsCommander
    {
        Task<bool> IsAvailable(RemoteAssetsType assetsType, RemoteAssetsSilentMode mode = RemoteAssetsSilentMode.None);

        bool IsDownloaded(RemoteAssetsType assetsType);

        void CheckToPrioritizeDownloading(RemoteAssetsType assetsType);
    }

    public enum RemoteAssetsSilentMode
    {
        /// <summary>
        /// Off has the same value as None, so the two are interchangeable, and All equals 3, with
        /// both bits set.
        /// </summary>
        None = 0,
        Off = None,
        Overlay = 1 << 0,
        ErrorPopup = 1 << 1,
        All = Overlay | ErrorPopup
    }
}
