/*
 * Holds a flow type and an array of mission sequence entries.
 */
using Slots.Common.API.Model.Missions.Missions;

namespace Slots.Common.API.Model.Missions.Campaigns
{
    public class MissionContainerDto
    {
        public string flowType;
        public MissionSequenceContainerDto[] missionsSequenceContainer;
    }
}
