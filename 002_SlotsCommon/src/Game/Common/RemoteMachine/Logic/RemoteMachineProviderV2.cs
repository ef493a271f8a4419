/*
 * Keeps per-bundle machine resource lists built from the assets API and hands out copies.
 * UpdateGamePackagesAsync asks the API about the given machine configs and matches each response
 * to its config by resource name. It builds one resource per package under the config's Id and
 * then swaps in the whole map at once. An empty response returns false and keeps the previous map.
 * GetRemoteResources returns a new list whose items come from Clone.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using RemoteResources;
using XLog;
using Slots.Common.API;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.RemoteResource.Machines.Model;

namespace Slots.Common.RemoteResource.Machines.Logic
{
    public class RemoteMachineProviderV2 : IRemoteMachineProviderV2, IRemoteResourceProvider<int, RemoteMachineResource>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RemoteMachineProviderV2));

        private readonly AssetsPhpApiV2 _assetsPhpApi;

        private Dictionary<int, List<RemoteMachineResource>> _remoteResources =
            new Dictionary<int, List<RemoteMachineResource>>();

        public RemoteMachineProviderV2(AssetsPhpApiV2 assetsPhpApi)
        {
            _assetsPhpApi = assetsPhpApi;
        }

        public List<RemoteMachineResource> GetRemoteResources(int bundleId)
        {
            var result = new List<RemoteMachineResource>();
            // An unknown bundle id gives an empty list rather than null.
            if (_remoteResources != null && _remoteResources.ContainsKey(bundleId))
                result.AddRange(_remoteResources[bundleId].Select(p => p.Clone()));
            return result;
        }

        public async Task<bool> UpdateGamePackagesAsync(IEnumerable<MachineConfig> machineConfigs)
        {
            IList<GameResponseDto> gameResponses = await _assetsPhpApi.GetMachinesUrlAsync(machineConfigs);
            if (!gameResponses.Any())
                return false;
            var remoteResources = new Dictionary<int, List<RemoteMachineResource>>();
            // ToDictionary throws if two configs share a resource name.
            var machineConfigsMap = machineConfigs.ToDictionary(c => c.GetResourceName());
            foreach (GameResponseDto gameResponse in gameResponses)
            {
                // An error is only logged; that entry's packages are still processed.
                if (!string.IsNullOrEmpty(gameResponse.error))
                    Log.Warn(string.Format("Get packages for game '{0}' failed with error '{1}'.", gameResponse.resource_name, gameResponse.error));
                MachineConfig game;
                if (!machineConfigsMap.TryGetValue(gameResponse.resource_name, out game))
                {
                    // An unmatched resource name breaks into an attached debugger and is otherwise
                    // skipped.
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    continue;
                }
                // The file name is the text after the last '/'; for example, "a/b/game.zip" gives
                // "game.zip", and a url without '/' is used whole.
                List<RemoteMachineResource> resources = gameResponse.packages.Select(package => new RemoteMachineResource(package.url,
                    string.IsNullOrEmpty(package.url) ? null : package.url.Substring(package.url.LastIndexOf('/') + 1))
                {
                    BundleId = game.Id,
                    Cache = package.cache_id,
                    ResourceVersion = package.version,
                    Size = package.size
                }).ToList();
                // A later response mapping to the same Id overwrites the earlier list.
                remoteResources[game.Id] = resources;
            }
            _remoteResources = remoteResources;
            return true;
        }
    }
}
