/*
 * Badge-set challenge container that combines the year-grouped and reward container contracts. It
 * raises BadgeSetChanged with an int index and accepts new badge-set group containers.
 */
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    public interface IBadgeSetChallengeContainer : IGroupChallengeContainer, IRewardChallengeContainer
    {
        event Action<int> BadgeSetChanged;

        void AddNewBadgeSetContainer(IBadgeGroupContainer newBadgeSetContainer);
    }
}
