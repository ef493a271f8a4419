/*
 * Converts the first raw reward of an extra-prize result into a FilledSkuModel, using the SKU id
 * to choose the concrete type its reward result is deserialized to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Model.Reward;
using Slots.Common.RewardsCommon.SkuModel;
using XLog;

namespace Slots.Common.API.Model.ExtraPrize
{
    public class ExtraPrizeResult
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<ExtraPrizeResult>();

        //We keep rewards as an object just because it is easier for different server compatibility
        public IList<object> Rewards;

        public FilledSkuModel InnerReward()
        {
            // A null list, an empty list or a first entry that is not a JObject gives null; later
            // entries are ignored.
            if (!(Rewards?.FirstOrDefault() is JObject jObject))
                return null;

            try
            {
                var benefitInfo = jObject.ToObject<BenefitInfo>();
                var rewardResultType = SkuTypeMap.GetRewardResultType(benefitInfo.SkuId);
                // A RewardResult that is not a JToken, or converts to null, is passed through
                // unchanged.
                var result = (benefitInfo.RewardResult as JToken)?.ToObject(rewardResultType) ?? benefitInfo.RewardResult;
                return new FilledSkuModel(benefitInfo.SkuId, benefitInfo.SkuData, benefitInfo.Multiplier, result);
            }
            catch (Exception e)
            {
                Log.Error("Can not crate inner model", e);
            }

            return null;
        }
    }
}
