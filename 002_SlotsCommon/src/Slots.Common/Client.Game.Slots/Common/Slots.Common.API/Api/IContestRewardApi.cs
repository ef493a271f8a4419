/*
 * Declares a call fetching reward bundles for any number of contest instance ids passed through
 * params.
 */
using Slots.Common.API.Model.Contests;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IContestRewardApi
    {
        Task<ContestRewardBundlesResponse> GetRewardBundlesAsync(params long[] contestInstanceIds);
    }
}
