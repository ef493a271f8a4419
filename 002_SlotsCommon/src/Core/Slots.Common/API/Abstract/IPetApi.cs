using System;
using System.Threading.Tasks;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Pet;

namespace Slots.Common.API.Abstract
{
    public interface IPetApi
    {
        /// <summary>
        /// Fetches user progress state
        /// </summary>
        Task<PetClubProgressResponseV3> GetCurrentProgressAsync();

        /// <summary>
        /// changes pet name
        /// </summary>
        Task ChangePetNameAsync(string name);

        /// <summary>
        /// feeds pet
        /// </summary>
        Task FeedPetAsync();

        /// <summary>
        /// Returns progress boost information
        /// </summary>
        Task<PetClubBonusResponse> GetAvailableBonus(string bonusType);

        /// <summary>
        /// Collects progress boost from reward flow
        /// </summary>
        Task<PetCollectedRewardInfo> CollectRewardAsync(Guid guid);

        /// <summary>
        /// Collects progress boost from reward flow
        /// </summary>
        Task<PetClubBonusResponse> CollectBonus();

        /// <summary>
        /// Returns a list of rewards that were received by the user
        /// </summary>
        Task<ClaimedReward[]> GetClaimedRewardsAsync();

        /// <summary>
        /// Retrieves summary of user's pet club history
        /// </summary>
        Task<PetSummaryResponse> GetSummaryAsync();

        /// <summary>
        /// Updates user's pet club summary
        /// </summary>
        Task<PetSummaryResponse> UpdateSummaryAsync();

        /// <summary>
        /// Demotes player to lower level
        /// </summary>
        Task<PetClubProgressResponseV3> RelegateLevelAsync();

        Task<PetClubProgressBoostResponse> GetProgressBoostStateAsync();

        Task<PetClubProgressResponseV3> ResetLevelAnimationDisplayedAsync();

        /// <summary>
        /// Creates user state
        /// </summary>
        Task CreateUserStateAsync();

        /// <summary>
        /// Retrieves available bet index
        /// </summary>
        Task<PetBetIndexInfoResponse> GetBetIndexStateAsync();
    }
}
