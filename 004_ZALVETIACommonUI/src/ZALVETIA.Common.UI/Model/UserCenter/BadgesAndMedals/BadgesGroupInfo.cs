/*
 * One group of badges for a challenge type, with its count and the image URL of its last badge,
 * filled once and read-only afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model.UserCenter.BadgesAndMedals;
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.UI.Model.UserCenter.BadgesAndMedals
{
	public class BadgesGroupInfo
    {
        public ChallengeType Type { get; }

        public int Count { get; }

        public string LastImageUrl { get; }

        public IReadOnlyCollection<BadgeInfo> Badges { get; }

        public BadgesGroupInfo(ChallengeType type, int count, string lastImageUrl, IEnumerable<BadgeInfo> badges)
        {
            Type = type;
            Count = count;
            LastImageUrl = lastImageUrl;
            // ToList evaluates a lazy badge query once, here, so it is not run again on each read
            // of Badges.
            Badges = badges.ToList();
        }
	}
}
