/*
 * Declares asynchronous mission calls, each scoped by a feature id. They read feature info, start
 * a campaign from a campaign configuration id, create mission previews from a mission
 * configuration id, and start a mission from a preview id. Further calls read a mission's info and
 * activate or read the progress of milestones or collect rewards, each addressed by mission id
 * plus milestone or reward id.
 */
using Slots.Common.API.Model.Missions.Campaigns;
using Slots.Common.API.Model.Missions.Features;
using Slots.Common.API.Model.Missions.Milestones;
using Slots.Common.API.Model.Missions.Missions;
using Slots.Common.API.Model.Missions.Rewards;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IMissionsApi
    {
        Task<FeatureInfoDto> GetFeatureInfoAsync(string featureId);
        Task<StartCampaignDto> StartCampaignAsync(string featureId, string campaignConfigurationId);
        Task<MissionPreviewsDto> CreateMissionPreviewAsync(string featureId, string missionConfigurationId);
        Task<MissionInfoWrapperDto> GetMissionInfoAsync(string featureId, string missionId);
        /// <summary>
        /// Takes a mission preview id rather than a mission id; CreateMissionPreviewAsync is the
        /// call here that returns previews.
        /// </summary>
        Task<MissionInfoWrapperDto> StartMissionAsync(string featureId, string missionPreviewId);
        Task<MilestoneWrapperDto> ActivateMilestoneAsync(string featureId, string missionId, string milestoneId);
        Task<CollectRewardDto> CollectRewardAsync(string featureId, string missionId, string rewardId);
        Task<MilestoneProgressDto> GetMilestoneProgressAsync(string featureId, string missionId, string milestoneId);
    }
}
