/*
 * Event that reports how the remote assets repository finished initializing; Remote is 0, so it is
 * the enum's default value.
 */
namespace Slots.Common.Scene.Resources
{
    public class RemoteAssetsRepositoryInitializedEvent
    {
        public enum AssetsStatus
        {
            Remote = 0,
            Included,
            Failed
        }

        public AssetsStatus Status { get; private set; }

        public RemoteAssetsRepositoryInitializedEvent(AssetsStatus status)
        {
            Status = status;
        }
    }
}
