/*
 * Provides remote asset packages keyed by string id, with an InitializeAsync step whose result is
 * reported through IsInitialized. It exposes packages grouped by string key, every version or one
 * named version of a package, and a localization string per id. It also gives the last version
 * along with a setter that takes it from a package, and the URI resolved for a package.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RemoteResources;
using Slots.Common.PaymentsV2.NPS;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public interface IRemoteAssetsProvider : IRemoteResourceProvider<string, RemoteAssetsPackage>
    {
        bool IsInitialized { get; }

        Task<bool> InitializeAsync();

        Dictionary<string, List<RemoteAssetsPackage>> GetRemoteGroupPackages();

        List<PackageVersion> GetVersions(string id);

        PackageVersion GetLastVersion(string id);

        string GetLocalization(string id);

        string ResolveUri(RemoteAssetsPackage package);

        void SetLastVersion(RemoteAssetsPackage package);

        PackageVersion GetVersion(string id, string version);
    }
}
