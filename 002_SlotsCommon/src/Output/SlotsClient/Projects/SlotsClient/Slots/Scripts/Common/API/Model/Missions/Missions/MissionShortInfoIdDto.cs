/*
 * Mission id strings: id, feature, name and mission configuration id.
 */
namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionShortInfoIdDto
    {
        public string id;
        public string feature;
        public string name;
        public string missionConfigurationId;
    }
}
