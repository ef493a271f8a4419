/*
 * One sequence entry: a mission configuration id and its status.
 */
namespace Slots.Common.API.Model.Missions.Missions
{
    public class MissionSequenceContainerDto
    {
        public string missionConfigurationId;
        public string status;
    }
}
