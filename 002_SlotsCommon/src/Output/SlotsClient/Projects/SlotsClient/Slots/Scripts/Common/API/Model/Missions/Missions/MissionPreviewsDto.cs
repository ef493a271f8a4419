/*
 * Holds an array of complete MissionInfoDto records.
 */
namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionPreviewsDto
    {
        public MissionInfoDto[] missions;
    }
}
