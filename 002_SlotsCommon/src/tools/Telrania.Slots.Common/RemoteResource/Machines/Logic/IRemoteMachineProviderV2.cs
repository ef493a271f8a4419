/*
 * Remote machine resource provider keyed by int that updates its game packages from a sequence of
 * MachineConfig entries and returns a bool task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RemoteResources;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines.Logic
{
    public interface IRemoteMachineProviderV2: IRemoteResourceProvider<int, RemoteMachineResource>
    {
        Task<bool> UpdateGamePackagesAsync(IEnumerable<MachineConfig> machineConfigs);
    }
}
