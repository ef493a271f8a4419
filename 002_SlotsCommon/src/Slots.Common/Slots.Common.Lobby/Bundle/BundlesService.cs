/*
 * Fetches bundles from the bundles API and maps each response into an immutable BundleModel. Each
 * response's SkuUnits arrive as a raw JSON array, which is deserialized into BundleSkuUnit DTOs.
 * Each DTO's data JSON object is then turned into the typed payload class chosen by its SkuId.
 * AppException failures are logged and rethrown unchanged.
 */
using Core;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Slots.Common.API;
using Slots.Common.API.Model.Bundle;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Bundle.BundleModels;
using Slots.Common.PaymentsV2;
using Slots.Common.Utils;
using XLog;
using SkuId = Slots.Common.PaymentsV2.SkuId;

namespace Slots.Common.Bundle
{
    public class BundlesService : IBundlesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BundlesService), null);

        private readonly IBundlesApi _bundlesApi;

        public BundlesService(IBundlesApi bundlesApi)
        {
            _bundlesApi = bundlesApi;
        }

        public async Task<IEnumerable<BundleModel>> GetBundlesAsync(IEnumerable<long> bundleIds)
        {
            try
            {
                var bundleResponses = await _bundlesApi.GetBundlesAsync(bundleIds);
                // Select is lazy, so the mapping and its JSON parsing run each time the caller
                // enumerates the result. That happens outside this try block, so parse errors are
                // not logged here.
                return bundleResponses.Select(CreateBundleModel);
            }

            catch (AppException ex)
            {
                Log.Error("BundleService service error", ex);
                // A bare throw keeps the original stack trace. Exception types other than
                // AppException propagate without logging.
                throw;
            }
        }

        private BundleModel CreateBundleModel(BundleResponse bundleResponse)
        {
            // The cast assumes SkuUnits holds a JArray; any other runtime type throws
            // InvalidCastException.
            var skuUnits = ((JArray)bundleResponse.SkuUnits).ToObject<List<BundleSkuUnit>>();
            var skuUnitsModels = skuUnits.Select(skuUnitDto => new BundleSkuUnitModel(CreateSkuUnitData(skuUnitDto), skuUnitDto.id,
                                                                 skuUnitDto.multiplier, skuUnitDto.skuId))
                                         .ToArray();
            return new BundleModel(bundleResponse.Id, bundleResponse.Name, skuUnitsModels);
        }

        /// <summary>
        /// Public and static, so other code can build a payload from a single DTO without a service
        /// instance. A null DTO is logged and yields null.
        /// </summary>
        public static object CreateSkuUnitData(BundleSkuUnit skuUnitDto)
        {
            if (skuUnitDto == null)
            {
                Log.Error($"Failed to build  {nameof(BundleSkuUnit)} is not valid.", null);
                return null;
            }

            // data must be a JSON object, or the cast throws.
            var data = (JObject)skuUnitDto.data;
            switch (skuUnitDto.skuId)
            {
                // Both collectibles SKU ids share the package-id payload.
                case SkuId.CollectiblesPackage:
                case SkuId.Collectibles:
                    return data.ToObject<SkuCollectiblesPackageId>();

                case SkuId.BlastRewardCoinsWithOneOffMultiplier:
                    return data.ToObject<SkuDataBlastRewardCoinsWithOneOffMultiplier>();
                case SkuId.XpMultiplier:
                    return data.ToObject<SkuDataXpMultiplier>();
                case SkuId.MegaBonus:
                    return data.ToObject<SkuDataMegaBonus>();
                case SkuId.ExpressBonusMultiplier:
                    return data.ToObject<SkuDataExpressBonusMultiplier>();
                case SkuId.DoubleCoinsGift:
                    return data.ToObject<SkuDataDoubleCoinsGift>();
                case SkuId.SkipMissionCard:
                    return data.ToObject<SkuDataSkipMissionCard>();
                case SkuId.CraftingPackage:
                    return data.ToObject<SkuDataCraftingPackage>();
                case SkuId.Boost:
                    return data.ToObject<SkuDataBoostMode>();
                case SkuId.ExtraPicks:
                    return data.ToObject<SkuDataExtraPicks>();
                case SkuId.Bar:
                    return data.ToObject<BarSkuData>();
                // Any other SkuId, including Unknown, falls back to the plain Amount payload. A
                // new SKU type with a richer payload keeps only its amount field until a case is
                // added here.
                default:
                    return data.ToObject<SkuDataAmount>();
            }
        }
    }
}
