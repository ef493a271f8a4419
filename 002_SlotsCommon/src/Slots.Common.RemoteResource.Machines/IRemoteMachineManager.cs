using RemoteResources;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines
{
    /// <summary>
    /// The manager of the slot machines' downloadable bundles (by machine id): whether a machine is downloaded or
    /// pending, and downloading it.
    /// </summary>
    public interface IRemoteMachineManager : IRemoteResourceManager<int, RemoteMachineResource>
    {
    }
}
