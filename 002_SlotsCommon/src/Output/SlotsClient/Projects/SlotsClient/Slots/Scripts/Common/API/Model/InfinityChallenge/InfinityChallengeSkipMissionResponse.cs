/*
 * Response carrying a single skip card count.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSkipMissionResponse
    {
        public int SkipCardCount { get; set; }
    }
}
