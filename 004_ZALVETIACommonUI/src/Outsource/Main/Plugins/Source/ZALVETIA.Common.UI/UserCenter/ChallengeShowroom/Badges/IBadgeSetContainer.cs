/*
 * Year-group content that shows badge sets, raises BadgeSetChanged with an index, and can turn its
 * navigation off and on.
 */
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    public interface IBadgeSetContainer : IGroupContent
    {
        event Action<int> BadgeSetChanged;

        void DisableNavigation();

        void EnableNavigation();
    }
}
