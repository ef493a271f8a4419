/*
 * Summary of one challenge: mission counts, end timestamps, coins, a finished flag and the badges
 * earned. Badge uses public snake_case fields rather than properties.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model
{
    public class ChallengeSummaryResponse
    {
        public int ChallengeId { get; set; }
        public int CompletedMissions { get; set; }
        public long EndTs { get; set; }
        public int MissionsToComplete { get; set; }
        public string Name { get; set; }
        public long SummaryEndTs { get; set; }
        public double Coins { get; set; }
        public bool Finished { get; set; }
        public IList<Badge> Badges { get; set; }
    }

    public class Badge
    {
        public int id;
        public string image_url;
        public string large_image_url;
    }
}
