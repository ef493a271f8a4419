namespace Slots.Common.RemoteResource.Assets.Events
{
    /// <summary>
    /// Tech event for internal data transmission for the entire remote resources downloading cycle. Like a gap between downloads.
    /// </summary>
    public class RemoteAssetsDownloadCycleFinished
    {
    }
}
