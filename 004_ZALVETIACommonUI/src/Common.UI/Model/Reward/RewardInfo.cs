/*
 * Holds one reward's type, numeric value and type-specific extras for display. Each Update method
 * sets its field only when this reward's RewardType matches, and ignores the call otherwise.
 * Callers can therefore offer data to any reward without checking its type first.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.Model.Promocodes;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Crafting.Models;

namespace ZALVETIA.Common.UI.Model.Reward
{
    public class RewardInfo
    {
        public RewardType RewardType { get; }
        public double Value { get; private set; }
        public IList<int> AditionalValues { get; }
        public object RewardResult { get; private set; }
        public ChestInfo ChestInfo { get; private set; }
        public BoxBenefitInfo BoxBenefitInfo { get; private set; }
        public CraftingSkuData CraftingInfo { get; private set; }
        public TreatPointsSkuData TreatPointsSkuData { get; private set; }
        public Promocode PromoCode { get; private set; }

        /// <summary>
        /// A JObject, as produced by JSON deserialization, is converted to T. An object that is
        /// already a T is returned as is. Anything else, including null, yields null.
        /// </summary>
        private T GetSkuData<T>(object skuData) where T : class
        {
            if (skuData is JObject jObj)
            {
                return jObj.ToObject<T>();
            }

            return skuData as T;
        }

        public void UpdateRewardInfoData(ChestInfo chestInfo)
        {
            if (RewardType == RewardType.Collectibles) ChestInfo = chestInfo;
        }

        public void UpdateRewardInfoData(BoxBenefitInfo boxBenefitInfo)
        {
            if (RewardType == RewardType.CraftingBox) BoxBenefitInfo = boxBenefitInfo;
        }

        /// <summary>
        /// Value changes only when rewardType equals this reward's own type; any other call leaves
        /// it unchanged.
        /// </summary>
        public void UpdateValue(double value, RewardType rewardType)
        {
            if (RewardType == rewardType) Value = value;
        }

        public void UpdateValue(Promocode promoCode)
        {
            if (RewardType == RewardType.PromoCode) PromoCode = promoCode;
        }
    }
}
