/*
 * Request holding achievement ids in a lowercase public field.
 */
namespace Slots.Common.API.Model.Achievements
{
    public class GetAchievementsInfoRequest
    {
        public long[] achievementIds;
    }
}
