/*
 * Declares per-machine calls for checking a feature and activating a reward by id; each takes a
 * CancellationToken so callers can request cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine.Rewards;

namespace Slots.Common.API.Abstract
{
    public interface IMaasMachineFeaturesApi
    {
        Task<ActiveRewardsPresentedResponse> IsGameContainsFeatureAsync(int machineId, CancellationToken token);
        Task<ActivateRewardResponse> ActivateRewardAsync(int machineId,string rewardId ,CancellationToken token);
    }
}
