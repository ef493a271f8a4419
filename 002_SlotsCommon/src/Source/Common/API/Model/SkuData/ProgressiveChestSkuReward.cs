/*
 * SKU reward data that refers to a progressive chest challenge by id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ProgressiveChestSkuReward
    {
        public string ChallengeId { get; set; }
    }
}
