/*
 * Holds user profile statistics. All returns the full list, GetHighlights takes a set of available
 * ids and a count, Refresh takes a statistics response, and Clear takes nothing.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Statistics;

namespace ZALVETIA.Common.Model.UserCenter.UserProfile
{
    public interface IUserProfileStatisticsProvider
    {
        List<UserProfileStatistics> All { get; }

        List<UserProfileStatistics> GetHighlights(IList<string> availableIds, int count);

        void Refresh(UserStatisticsResponse userStatistics);

        void Clear();
    }
}
