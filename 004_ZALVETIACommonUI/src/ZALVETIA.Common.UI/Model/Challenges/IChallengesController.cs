/*
 * Contract for the component that refreshes challenge data asynchronously and exposes it through
 * ChallengesDataProvider. It raises ChallengeInfoUpdated and ChallengesGroupStateChanged for
 * listeners, and answers whether challenges, or one ChallengesFeature, are enabled per group.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Challenges.Features;
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.Model.Challenges
{
    public interface IChallengesController
    {
        event Action ChallengeInfoUpdated;
        event Action ChallengesGroupStateChanged;
        IChallengesDataProvider ChallengesDataProvider { get; }
        bool IsFeatureEnabled { get; }

        /// <summary>
        /// Leaving out the group refreshes ChallengesGroup.All.
        /// </summary>
        Task UpdateChallengesInfoAsync(ChallengesGroup challengesGroup = ChallengesGroup.All);
        Task GetChallengesStatusByGroup(ChallengesGroup challengeGroup);
        void Initialize();
        void UpdateUserBalance(long coinsAmount);
        bool IsFeatureEnabledByChallengeGroup(ChallengesGroup challengesGroup);
        bool IsSpecificFeatureEnabledByChallengeGroup(ChallengesFeature feature, ChallengesGroup challengesGroup);
    }
}
