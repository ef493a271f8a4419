/*
 * Wraps one MissionInfoDto in a field named mission.
 */
namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionInfoWrapperDto
    {
        public MissionInfoDto mission;
    }
}
