/*
 * One reward: a type, a string value and a coin amount.
 */
namespace Slots.Common.API.Model.Mgap
{
    public class MgapReward
    {
        public MgapRewardType RewardType { get; set; }
        
        public string RewardValue { get; set; }

        public double CoinsAmount { get; set; }
    }
}
