/*
 * Turns raw JSON SKU data into a typed object, using the SKU data type registered for the SKU's
 * group. The per-SKU method resolves the SKU to its first group through the group provider, then
 * calls the per-group method. The per-group method looks up the type and deserializes with
 * `ToObject`. A false return always leaves the output equal to the original input, so callers can
 * use it either way.
 */
using Newtonsoft.Json.Linq;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Parsing
{
    public class GroupedSkuDataParsingService
    {
        private readonly IGroupSkuTypeProvider _skuTypeProvider;
        private readonly IGroupSkuIdProvider _skuIdProvider;

        public GroupedSkuDataParsingService(IGroupSkuTypeProvider skuTypeProvider, IGroupSkuIdProvider skuIdProvider)
        {
            _skuTypeProvider = skuTypeProvider;
            _skuIdProvider = skuIdProvider;
        }

        public bool TryParseSkuDataBySkuId(SkuId skuId, object originalSkuData, out object parsedData)
        {
            // Set first, so the early false return hands back the input unchanged.
            parsedData = originalSkuData;

            if (!_skuIdProvider.IsSkuIdIsUnderAnyGroup(skuId))
            {
                return false;
            }

            var groupedSkuId = _skuIdProvider.GetFirstGroupedSkuId(skuId);

            var isSkuDataParsed = TryParseSkuDataByGroupId(groupedSkuId, originalSkuData, out var parsedSkuData);

            // On failure, TryParseSkuDataByGroupId has already set this to the original data, so
            // the result is the same either way.
            parsedData = parsedSkuData;

            return isSkuDataParsed;
        }

        public bool TryParseSkuDataByGroupId(GroupedSkuId groupId, object originalSkuData, out object parsedData)
        {
            parsedData = originalSkuData;

            // Only a JObject can be converted. Already typed data or a null input returns false.
            if (!(originalSkuData is JObject rawSkuData))
            {
                return false;
            }

            if (groupId == GroupedSkuId.None)
            {
                return false;
            }

            var skuType = _skuTypeProvider.GetSkuDataTypeForSkuGroup(groupId);
            if (skuType == null)
            {
                return false;
            }

            // For example, a JObject for a SKU in PowerPlaySpins becomes a PowerPlaySkuData when
            // the type provider is GroupSkuTypeMapping.
            parsedData = rawSkuData.ToObject(skuType);
            if (parsedData == null)
            {
                return false;
            }

            return true;
        }
    }
}
