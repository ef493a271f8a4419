/*
 * Both types build a read-only list of BadgesGroupInfo from badge data. UserBadgesInfo maps server
 * groups one to one and keeps their count and last image URL as sent. SelfBadgesInfo instead
 * derives the groups from a flat array of badges.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model.UserCenter.BadgesAndMedals;
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.UI.Model.UserCenter.BadgesAndMedals
{
    public class UserBadgesInfo : IBadgesInfo
    {
        public IReadOnlyCollection<BadgesGroupInfo> BadgesGroups { get; }

        public UserBadgesInfo(IEnumerable<UserBadgesGroupInfo> userBadges)
        {
            // Each server group becomes exactly one BadgesGroupInfo; count and last image URL are
            // copied, not recomputed from the badges.
            BadgesGroups = userBadges.Select(badgeGroup => new BadgesGroupInfo(
                    badgeGroup.challenge_type,
                    badgeGroup.count,
                    badgeGroup.last_badge_image_url,
                    badgeGroup.badges.Select(badge => new BadgeInfo(
                        badge.id,
                        badge.image_url,
                        badge.large_image_url)))).ToList();
        }
    }

    public class SelfBadgesInfo : IBadgesInfo
    {
        public IReadOnlyCollection<BadgesGroupInfo> BadgesGroups { get; }

        public SelfBadgesInfo(SelfBadgeInfo[] selfBadges)
        {
            // Groups by Type in the order each type first appears, for example badges of types A,
            // B, A give groups A then B. Count is the number of badges in the group. The last
            // image URL comes from the badge with the highest Id: with Ids 3, 7 and 5 it is the
            // image of badge 7. An empty array gives an empty list.
            BadgesGroups = selfBadges
               .GroupBy(badgeInfo => badgeInfo.Type)
               .Select(badgeInfo => new BadgesGroupInfo(
                   badgeInfo.Key,
                   badgeInfo.Count(),
                   badgeInfo.OrderBy(badge => badge.Id).Last().ImageUrl,
                   badgeInfo.Select(badge => new BadgeInfo(
                    badge.Id,
                    badge.ImageUrl,
                    badge.LargeImageUrl,
                    badge.Reward,
                    badge.Timestamp))))
               .ToList();
        }
    }
}
