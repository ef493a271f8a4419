/*
 * Remote machine resource provider keyed by int that updates game packages from a list of
 * GameSubType entries. It is marked Obsolete and names IRemoteMachineProviderV2 as its
 * replacement, which takes MachineConfig entries instead.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RemoteResources;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines.Logic
{
    [System.Obsolete(
        "This interface will be replaced by IRemoteMachineProviderV2 after LobbyCustomization goes live!")]
    public interface IRemoteMachineResourcesInitializer : IRemoteResourceProvider<int, RemoteMachineResource>
    {
        Task<bool> UpdateGamePackagesAsync(List<GameSubType> subGames);
    }
}
