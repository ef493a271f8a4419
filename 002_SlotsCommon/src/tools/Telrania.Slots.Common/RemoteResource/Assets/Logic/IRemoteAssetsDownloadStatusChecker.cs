/*
 * Reports whether the remote asset download cycle has finished.
 */
namespace Slots.Common.RemoteResource.Assets.Logic
{
    public interface IRemoteAssetsDownloadStatusChecker
    {
        bool IsDownloadCycleFinished();
    }
}
