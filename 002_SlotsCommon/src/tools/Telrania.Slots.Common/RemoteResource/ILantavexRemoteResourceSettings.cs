/*
 * Remote resource settings extended to list every bundle with its resource list and to delete one
 * named file of a bundle. Resources must be downloadable by bundle id and cloneable.
 */
using System.Collections.Generic;
using RemoteResources;

namespace Slots.Common.RemoteResource
{
    public interface ILantavexRemoteResourceSettings<TBundleId, TResource> : IRemoteResourceSettings<TBundleId, TResource>
        where TResource : IDownloadable<TBundleId>, ICanClone<TResource>
    {
        IReadOnlyDictionary<TBundleId, List<TResource>> GetAllBundles();

        void Delete(TBundleId resource, string fileName);
    }
}
