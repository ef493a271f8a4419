/*
 * Combines several challenge sources behind one interface. A per-group handler map, filled in the
 * constructor, serves the custom group, and every call except the two listing methods is passed
 * straight to the plain challenges API. The merged listing starts the custom and infinity lookups
 * together and lets each fail on its own by turning an AppException into an empty result. It then
 * unions the two lists. Feature flags are checked on every call, so a disabled feature yields an
 * empty list without any request.
 */
using Core;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Challenges;
using Slots.Common.FeatureChecker;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace Slots.Common.API
{
    public class ChallengeApiFacade : Abstract.IChallengesApi, IChallengesApiBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChallengeApiFacade));

        /// <summary>
        /// Keyed by group; only the Custom entry is written, in the constructor, so lookups for any
        /// other group find nothing.
        /// </summary>
        private readonly Dictionary<ChallengesGroup, IChallengesApiBase> _handlersMap = new Dictionary<ChallengesGroup, IChallengesApiBase>();

        private readonly Abstract.IChallengesApi _challengesApi;
        private readonly IFeaturesChecker _featuresChecker;

        public ChallengeApiFacade(CustomChallengeApiAdapter customChallengeApiAdapter, ChallengesApi challengesApi, IFeaturesChecker featureChecker)
        {
            _handlersMap[ChallengesGroup.Custom] = customChallengeApiAdapter;
            _challengesApi = challengesApi;
            _featuresChecker = featureChecker;
        }

        public async Task<ChallengesDto> GetAllAvailableChallengesAsync()
        {
            // Both tasks are started before either is awaited, so the two lookups run side by side
            // instead of one after the other.
            var customChallengesTask = GetChallengeSafetyAsync(GetCustomChallengesAsync());
            var infinityChallengeInfoTask = GetChallengeSafetyAsync(GetInfinityChallengesAsync());

            var customChallenge = await customChallengesTask;
            var infinityChallenges = await infinityChallengeInfoTask;

            var result = ChallengesDto.Empty;
            // Infinity entries come first, then custom ones. Union drops duplicates under the
            // element type's default equality and is lazy, so the merge happens only when the
            // sequence is enumerated.
            result.challenges = result.challenges.Union(infinityChallenges.challenges);
            result.challenges = result.challenges.Union(customChallenge.challenges);

            return result;
        }

        public Task<ChallengesDto> GetAvailableChallengeAsync(ChallengesGroup challengeGroup)
        {
            // Groups without a handler get a completed task whose result is null rather than an
            // empty DTO, so callers must check for null.
            return _handlersMap.ContainsKey(challengeGroup)
                ? _handlersMap[challengeGroup].GetAvailableChallengeAsync(challengeGroup)
                : Task.FromResult((ChallengesDto)null);
        }

        public Task<ChallengeStatusDto> ChallengeTypeStatusAsync(ChallengesGroup? challengeGroup)
        {
            return _challengesApi.ChallengeTypeStatusAsync(challengeGroup);
        }

        public Task<ServerResponseBase> CreateChallengesAsync()
        {
            return _challengesApi.CreateChallengesAsync();
        }

        public Task<SelfBadgeInfo[]> GetSelfBadgesAsync()
        {
            return _challengesApi.GetSelfBadgesAsync();
        }

        public Task<UserBadgesResponse> GetUserBadgesAsync(long userId)
        {
            return _challengesApi.GetUserBadgesAsync(userId);
        }

        private async Task<ChallengesDto> GetInfinityChallengesAsync()
        {
            if (!_featuresChecker.IsEnabled(FeatureType.InfinityChallenges))
            {
                return ChallengesDto.Empty;
            }

            IChallengesApiBase infinityHandler;
            if (!_handlersMap.TryGetValue(ChallengesGroup.MysticalSpiritsInfinity, out infinityHandler))
            {
                return ChallengesDto.Empty;
            }

            return await infinityHandler.GetAllAvailableChallengesAsync();
        }

        private async Task<ChallengesDto> GetCustomChallengesAsync()
        {
            if (!_featuresChecker.IsEnabled(FeatureType.CustomChallenge))
            {
                return ChallengesDto.Empty;
            }

            // Indexing without a lookup is safe here because the constructor always registers the
            // Custom handler.
            return await _handlersMap[ChallengesGroup.Custom].GetAllAvailableChallengesAsync();
        }

        private async Task<ChallengesDto> GetChallengeSafetyAsync(Task<ChallengesDto> challengesTask)
        {
            try
            {
                // Only AppException is caught; any other exception still faults the task and so
                // fails the whole merged call.
                return await challengesTask;
            }
            catch (AppException e)
            {
                Log.Error("Getting challenges error.", e);
                return ChallengesDto.Empty;
            }
        }
    }
}
