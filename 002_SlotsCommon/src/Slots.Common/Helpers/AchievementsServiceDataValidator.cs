/*
 * Checks achievement DTOs from the service before use, logging an error that names the first
 * missing part and returning false, or returning true when the required parts are present. The
 * collection check applies the single-item check to each entry in turn.
 */
namespace Slots.Common.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using API.Model.Achievements.Dto;
    using Monosyne.Ext;
    using XLog;

    public class AchievementsServiceDataValidator
    {
        private readonly Logger Log = LogManager.Default.GetLogger(nameof(AchievementsServiceDataValidator));

        public bool ValidateAchievementGoalDetailsDto(AchievementsGoalDetailsDto dto)
        {
            Log.Info(nameof(ValidateAchievementGoalDetailsDto));

            // Checks run in order, dto first, so later ones never read from a null dto; only the
            // first failure is logged.
            var validationResult = false;

            if (dto == null)
            {
                Log.Error("Failed to validate dto. Dto is null.");
            }
            else if (dto.Goal == null)
            {
                Log.Error("Failed to validate dto. Goal is null.");
            }
            else if (dto.UserState == null)
            {
                Log.Error("Failed to validate dto. UserState is null.");
            }
            else
            {
                validationResult = true;
            }

            return validationResult;
        }

        public bool ValidateAchievementsInfoDto(ICollection<AchievementInfoDto> dto)
        {
            Log.Info(nameof(ValidateAchievementsInfoDto));

            if (!dto.IsNullOrEmpty())
            {
                // All stops at the first invalid entry, so at most one item error is logged per
                // call.
                return dto.All(ValidateAchievementInfoDto);
            }
            
            Log.Error("Failed to validate dto. Dto is null or empty().");
            return false;
        }

        /// <summary>
        /// Used per item by the collection check, and unlike the other two it writes no Info entry.
        /// </summary>
        public bool ValidateAchievementInfoDto(AchievementInfoDto dto)
        {
            var validationResult = false;

            if (dto == null)
            {
                Log.Error("Failed to validate dto. Dto is null.");
            }
            else if (dto.GoalInfoList.IsNullOrEmpty())
            {
                Log.Error("Failed to validate dto. GoalInfoList is null or empty().");
            }
            else
            {
                validationResult = true;
            }

            return validationResult;
        }
    }
}
