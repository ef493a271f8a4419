/*
 * Declares asynchronous pet club calls: refreshing current progress, collecting one reward
 * identified by a Guid, and listing claimed rewards.
 */
using Slots.Common.API.Model.Pet;
using System;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IPetApiV2
    {
        Task<PetClubProgressUpdateV2Response> UpdateCurrentProgressAsync();
        Task<PetClubCollectRewardResponse> CollectRewardAsync(Guid guid);
        Task<PetClaimedRewardsResponse> GetClaimedRewardsAsync();
    }
}
