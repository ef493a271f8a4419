/*
 * One reward keyed by SkuId, with untyped sku data and result objects and a status.
 */
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.XBlast.Api.Response
{
    public class XBlastGameRewardBase
    {
        public SkuId SkuId { get; set; }

        public object SkuData { get; set; }

        public object RewardResult { get; set; }

        public XBlastGameRewardStatus Status { get; set; }
    }
}
