/*
 * Campaign id strings: id, feature, name and configuration id.
 */
namespace Slots.Common.API.Model.Missions.Campaigns
{
    public class CampaignInfoIdDto
    {
        public string id;
        public string feature;
        public string name;
        public string campaignConfigurationId;
    }
}
