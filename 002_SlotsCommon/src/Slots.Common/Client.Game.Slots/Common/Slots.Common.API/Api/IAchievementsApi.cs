/*
 * Declares one asynchronous call fetching achievement info for an array of achievement ids.
 */
using Slots.Common.API.Model.Achievements;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IAchievementsApi
    {
        Task<IEnumerable<AchievementInfo>> GetAchievementsInfo(long[] ids);
    }
}
