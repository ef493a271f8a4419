/*
 * Year group container that also carries the index of its badge set.
 */
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    public interface IBadgeGroupContainer : IGroupContainer
    {
        int BadgeSetIndex { get; }
    }
}
