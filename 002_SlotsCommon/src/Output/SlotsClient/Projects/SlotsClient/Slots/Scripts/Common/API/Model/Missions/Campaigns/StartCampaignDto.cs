/*
 * Wraps one CampaignInfoDto in a field named campaign.
 */
namespace Slots.Common.API.Model.Missions.Campaigns
{
    public class StartCampaignDto
    {
        public CampaignInfoDto campaign;
    }
}
