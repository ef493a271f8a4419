/*
 * Campaign record combining status, ids, lifespan and the container of mission sequences.
 */
using Slots.Common.API.Model.Missions.Common;

namespace Slots.Common.API.Model.Missions.Campaigns
{
    public class CampaignInfoDto
    {
        public string status;
        public CampaignInfoIdDto ids;
        public LifespanDto lifespan;
        public MissionContainerDto missionsContainer;
    }
}
