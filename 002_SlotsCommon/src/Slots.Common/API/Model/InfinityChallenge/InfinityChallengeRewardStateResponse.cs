/*
 * Response with an enabled flag and a remaining time in milliseconds.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeRewardStateResponse
    {
        public bool Enable { get; set; }
        public long TimeLeftMillis { get; set; }
    }
}
