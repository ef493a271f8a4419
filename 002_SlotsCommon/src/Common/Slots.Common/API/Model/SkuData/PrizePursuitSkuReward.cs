/*
 * Reward payload carrying a challenge id string.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PrizePursuitSkuReward
    {
        public string ChallengeId { get; set; }
    }
}
