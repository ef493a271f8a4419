/*
 * Async contract with one parameterless call that reads user statistics.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Statistics;

namespace Slots.Common.API
{
    public interface IRuleStatisticsApi
    {
        Task<UserStatisticsResponse> GetUserStatisticsAsync();
    }
}
