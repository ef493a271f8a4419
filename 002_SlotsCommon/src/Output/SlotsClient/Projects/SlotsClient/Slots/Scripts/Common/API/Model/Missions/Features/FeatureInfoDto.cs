/*
 * Top-level feature snapshot: available mission and campaign configurations plus arrays of
 * missions, campaigns and boosters. Missions appear here in the short MissionShortInfoDto form
 * rather than as MissionInfoDto.
 */
using Slots.Common.API.Model.Missions.Boosters;
using Slots.Common.API.Model.Missions.Campaigns;
using Slots.Common.API.Model.Missions.Common;
using Slots.Common.API.Model.Missions.Missions;

namespace Slots.Common.API.Model.Missions.Features
{
    public class FeatureInfoDto
    {
        public string featureId;
        public ConfigurationDto[] availableMissionConfigurations;
        public ConfigurationDto[] availableCampaignConfigurations;
        public MissionShortInfoDto[] missions;
        public CampaignInfoDto[] campaigns;
        public BoosterDto[] boosters;
    }
}
