using System.Threading.Tasks;
using Slots.Common.API.Model.Challenges;
using Slots.Common.API.Model.LevelRush;

namespace Slots.Common.API.Abstract
{
    public interface ILevelRushApi
    {
        /// <summary>
        /// Retrives Level Rush Challenge Information
        /// </summary>
        Task<LevelRushChallengeInfoResponse> GetLevelRushChallengeInfo();
    }
}
