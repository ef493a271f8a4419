/*
 * Requests dynamic asset packs, or only their metadata, for a set of asset ids, matched to the
 * device's resolution, aspect ratio, platform and application version. Both calls go to the same
 * "assets" address with the same request built by SelectorRequest. They differ only in the type
 * the response is read as. DynamicAssetLoadingTask pairs an asset id with its pending load task.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.DynamicAssets;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class DynamicAssetLoadingTask<T>
    {
        public string AssetId { get; }
        public System.Threading.Tasks.Task<T> LoadingTask { get; }

        public DynamicAssetLoadingTask(string assetId, System.Threading.Tasks.Task<T> loadingTask)
        {
            AssetId = assetId;
            LoadingTask = loadingTask;
        }
    }

    public class DynamicAssetsApi : ApiBaseWithSessionCheck, IDynamicAssetsApi
    {
        private readonly RpcAddress _assetsAddress;

        public DynamicAssetsApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.DynamicAssets))
        {
            _assetsAddress = CreateAddressGet("assets");
        }

        /// <summary>
        /// Returns a factory rather than a request, so the body is built only when the conveyor
        /// invokes it. The assetIds sequence is enumerated at that point, not when this method
        /// runs.
        /// </summary>
        private Func<object> SelectorRequest(
            IEnumerable<string> assetIds,
            int resolution,
            float aspectRatio,
            PlatformType platform,
            string applicationVersion)
        {
            // aspectRatio is formatted with "F" and the invariant culture, which gives two
            // decimals with a dot on any device locale; 1.7777 becomes "1.78". The platform is
            // sent as its integer value, and the ids are comma-joined.
            return () => new GetDynamicAssetsRequest
            {
                assetIds = string.Join(",", assetIds),
                resolution = resolution,
                aspectRatio = aspectRatio.ToString("F", CultureInfo.InvariantCulture),
                platformId = (int) platform,
                applicationVersion = applicationVersion
            };
        }

        public System.Threading.Tasks.Task<DynamicAssetPack[]> GetAssets(
            IEnumerable<string> assetIds,
            int resolution,
            float aspectRatio,
            PlatformType platform,
            string applicationVersion)
        {
            return RequestConveyor.MakeRequestAsync<DynamicAssetPack[]>(_assetsAddress,
                SelectorRequest(assetIds, resolution, aspectRatio, platform, applicationVersion));
        }

        public System.Threading.Tasks.Task<DynamicAssetMetaPack[]> GetAssetsMeta(
            IEnumerable<string> assetIds,
            int resolution,
            float aspectRatio,
            PlatformType platform,
            string applicationVersion)
        {
            // Same request as GetAssets; only the deserialized element type differs.
            return RequestConveyor.MakeRequestAsync<DynamicAssetMetaPack[]>(_assetsAddress,
                SelectorRequest(assetIds, resolution, aspectRatio, platform, applicationVersion));
        }
    }
}
