using System.Threading.Tasks;

namespace Slots.Common.RemoteResource
{
    /// <summary>
    /// Resasource cache id should change once to make client download the resources from beginning
    /// instead of downloading diffs for a resource and getting patch errors as a result.
    /// </summary>
    public interface IRemoteResourceCacheIdProvider
    {
        /// <summary>
        /// Returns true if resource cache id should change once to make client download the resources from beginning
        /// instead of downloading diffs for a resource and getting patch errors as a result.
        /// </summary>
        bool IsIncreased { get; }

        /// <summary>
        /// Restores cache id change state from storage.
        /// </summary>
        Task LoadAsync();
    }
}
