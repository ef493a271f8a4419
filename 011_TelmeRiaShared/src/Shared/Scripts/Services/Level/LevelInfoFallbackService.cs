/*
 * Fetches the user's level and experience from the user-score API and copies them into a
 * LevelInfoModel.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Model;
using Slots.Common.API;

namespace TelmeRia.Shared.Services.Level
{
    public class LevelInfoFallbackService : ILevelInfoFallbackService
    {
        private readonly IUserScoreApi _userScoreApi;

        public LevelInfoFallbackService(IUserScoreApi userScoreApi)
        {
            _userScoreApi = userScoreApi;
        }

        public async Task<LevelInfoModel> GetUserLevelInfoAsync()
        {
            var levelInfo = await _userScoreApi
                .GetUserLevelInfoAsync()
                .ConfigureAwait(false);
            
            // ExperienceFrom and ExperienceTo are stored as PrevLevelExperience and
            // NextLevelExperience. Level and Experience pass through unchanged.
            return new LevelInfoModel
            {
                Level = levelInfo.Level,
                PrevLevelExperience = levelInfo.ExperienceFrom,
                NextLevelExperience = levelInfo.ExperienceTo,
                Experience = levelInfo.Experience
            };
        }
    }
}
