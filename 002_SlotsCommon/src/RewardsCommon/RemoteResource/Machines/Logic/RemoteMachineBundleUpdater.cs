/*
 * Applies pending updates to the resources in a machine bundle. Each resource that has a staged
 * Update has its old file and settings entry removed, then takes on the update's values. After
 * that, the whole resource list is saved under the bundle id.
 */
using RemoteResources;
using Slots.Common.RemoteResource.Machines.Model;
using System;
using System.Linq;

namespace Slots.Common.RemoteResource.Machines.Logic
{
	public class RemoteMachineBundleUpdater : IRemoteResourceBundleUpdater<int, RemoteMachineResource>
	{
		private readonly IRemoteResourceStorage _storage;

		private readonly IRemoteResourceSettings<int, RemoteMachineResource> _settings;

		public RemoteMachineBundleUpdater(IRemoteResourceStorage storage, IRemoteResourceSettings<int, RemoteMachineResource> settings)
		{
			_storage = storage;
			_settings = settings;
		}

		public bool HasUpdate(RemoteResourceBundle<int, RemoteMachineResource> bundle)
		{
			// True as soon as one resource has a non-null Update. An empty bundle gives false.
			return bundle.Resources.Any((RemoteMachineResource r) => r.Update != null);
		}

		public void Update(RemoteResourceBundle<int, RemoteMachineResource> bundle)
		{
			foreach (RemoteMachineResource resource in bundle.Resources)
			{
				if (resource.Update != null)
				{
					// The file and the settings entry are removed before CopyTo, so they are
					// looked up from the resource's current values before the update can replace
					// them.
					_storage.DeleteFile(resource.FileName);
					_settings.Delete(resource);
					resource.Update.CopyTo(resource);
					// Offset is reset to 0, so no offset from the replaced file carries over to
					// the updated one.
					resource.Offset = 0;
				}
			}
			// Saves every resource in the bundle, unchanged ones as well, so the stored list
			// matches the bundle.
			_settings.Set(bundle.Id, bundle.Resources);
		}
	}
}
