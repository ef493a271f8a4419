/*
 * Wraps the Missions feature endpoints under /public/v1/features: feature info, campaign start,
 * mission preview creation, mission info and start, milestone activation and progress, and reward
 * collection. No addresses are stored; each method interpolates its ids into a route and creates a
 * fresh GET or POST address on every call. Every request sends an empty form-urlencoded body, so
 * all parameters travel in the path. Ids appear in route order: feature first, then mission, then
 * milestone or reward.
 */
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Missions.Campaigns;
using Slots.Common.API.Model.Missions.Features;
using Slots.Common.API.Model.Missions.Missions;
using Slots.Common.API.Model.Missions.Milestones;
using Slots.Common.API.Model.Missions.Rewards;
using Slots.Common.Network;

namespace Slots.Common.API;

public class MissionsApi : ApiBaseWithSessionCheck, IMissionsApi
{
    /// <summary>
    /// Every route starts with this prefix followed by /{featureId}; for example, featureId f1
    /// yields /public/v1/features/f1/info.
    /// </summary>
    private const string ApiRoute = "/public/v1/features";

    public MissionsApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Missions))
    {
    }

    public Task<FeatureInfoDto> GetFeatureInfoAsync(string featureId)
    {
        // Interpolation inserts featureId verbatim, and a null id gives an empty segment, as in
        // /public/v1/features//info.
        var route = ApiRoute + $"/{featureId}/info";
        var requestRoute = CreateAddressGet(route);
        return RequestConveyor.MakeRequestAsync<FeatureInfoDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<StartCampaignDto> StartCampaignAsync(string featureId, string campaignConfigurationId)
    {
        // Campaign start uses the campaignConfigurations path under missions, while mission
        // preview creation below uses missionConfigurations directly under the feature.
        var route = ApiRoute + $"/{featureId}/missions/campaignConfigurations/{campaignConfigurationId}/commands/start";
        var requestRoute = CreateAddressPost(route);
        return RequestConveyor.MakeRequestAsync<StartCampaignDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<MissionPreviewsDto> CreateMissionPreviewAsync(string featureId, string missionConfigurationId)
    {
        var route = ApiRoute + $"/{featureId}/missionConfigurations/{missionConfigurationId}/commands/create";
        var requestRoute = CreateAddressPost(route);
        return RequestConveyor.MakeRequestAsync<MissionPreviewsDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<MissionInfoWrapperDto> GetMissionInfoAsync(string featureId, string missionId)
    {
        var route = ApiRoute + $"/{featureId}/missions/{missionId}";
        var requestRoute = CreateAddressGet(route);
        return RequestConveyor.MakeRequestAsync<MissionInfoWrapperDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<MissionInfoWrapperDto> StartMissionAsync(string featureId, string missionPreviewId)
    {
        // missionPreviewId fills the same path slot as missionId in GetMissionInfoAsync, and the
        // response has the same MissionInfoWrapperDto type.
        var route = ApiRoute + $"/{featureId}/missions/{missionPreviewId}/commands/start";
        var requestRoute = CreateAddressPost(route);
        return RequestConveyor.MakeRequestAsync<MissionInfoWrapperDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<MilestoneWrapperDto> ActivateMilestoneAsync(string featureId, string missionId, string milestoneId)
    {
        // Activation is a POST command under the milestone, while GetMilestoneProgressAsync reads
        // the same milestone path plus /progress as a GET.
        var route = ApiRoute + $"/{featureId}/missions/{missionId}/milestones/{milestoneId}/commands/activate";
        var requestRoute = CreateAddressPost(route);
        return RequestConveyor.MakeRequestAsync<MilestoneWrapperDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<CollectRewardDto> CollectRewardAsync(string featureId, string missionId, string rewardId)
    {
        // Reward collection is a POST under the mission, keyed by rewardId in place of a milestone
        // id.
        var route = ApiRoute + $"/{featureId}/missions/{missionId}/rewards/{rewardId}/commands/collect";
        var requestRoute = CreateAddressPost(route);
        return RequestConveyor.MakeRequestAsync<CollectRewardDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<MilestoneProgressDto> GetMilestoneProgressAsync(string featureId, string missionId, string milestoneId)
    {
        var route = ApiRoute + $"/{featureId}/missions/{missionId}/milestones/{milestoneId}/progress";
        var requestRoute = CreateAddressGet(route);
        return RequestConveyor.MakeRequestAsync<MilestoneProgressDto>(rpcAddress: requestRoute,
            requestDtoFactory: () => new(),
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
