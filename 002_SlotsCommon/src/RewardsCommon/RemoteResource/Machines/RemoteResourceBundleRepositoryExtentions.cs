/*
 * Reads the download progress of one machine bundle from the repository. It returns 0 when the
 * repository has no bundle with that id, so callers never need a null check.
 */
using RemoteResources;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines
{
	public static class RemoteResourceBundleRepositoryExtentions
	{
		public static float GetProgress(this RemoteResourceBundleRepository<int, RemoteMachineResource> remoteResourceBundleRepository, int bundleId)
		{
			RemoteResourceBundle<int, RemoteMachineResource> remoteResourceBundle = remoteResourceBundleRepository.Get<RemoteResourceBundle<int, RemoteMachineResource>>(bundleId);
			if (remoteResourceBundle == null)
			{
				return 0f;
			}
			return remoteResourceBundle.Progress;
		}
	}
}
