/*
 * A reward sorter that needs an asynchronous, cancellable preparation step in addition to the Sort
 * it inherits.
 */
namespace Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased
{
    using System.Threading.Tasks;
    using System.Threading;

    public interface IDynamicAssetsBasedSortingBehaviour : IRewardSortingBehavior
    {
        Task PrepareBehaviourAsync(CancellationToken token);
    }
}
