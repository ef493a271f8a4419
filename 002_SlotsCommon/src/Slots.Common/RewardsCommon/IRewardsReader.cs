/*
 * Reads rewards through transactions: StartTransaction opens one, and the Attach calls queue
 * benefit groups, single benefits or bundle ids, each returning a transaction so calls can be
 * chained. ExecuteAsync resolves to a transaction, so GetByKey can be called on its result.
 */
namespace Slots.Common.RewardsCommon
{
    using Slots.Common.API.Model.Reward;
    using Slots.Common.RewardsCommon.SkuModel;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IRewardsReader
    {
        /// <summary>
        /// Start a new transaction
        /// </summary>
        /// <returns>Transaction</returns>
        IRewardsReaderTransaction StartTransaction();
    }

    public interface IRewardsReaderTransaction
    {
        IRewardsReaderTransaction AttachBenefitsGroup(IList<BenefitInfo> benefitInfos);

        IRewardsReaderTransaction AttachBenefitsGroups(IEnumerable<IList<BenefitInfo>> benefitInfoGroups);

        IRewardsReaderTransaction AttachBenefit(BenefitInfo benefitInfo);

        IRewardsReaderTransaction AttachBundle(long bundleId);

        IRewardsReaderTransaction AttachBundles(IEnumerable<long> bundleIds);

        Task<IRewardsReaderTransaction> ExecuteAsync();

        SkuRewards GetByKey(BenefitInfo key);

        /// <summary>
        /// GetByKey has one overload for each kind of attached key: a single BenefitInfo, a list of
        /// them, or a bundle id.
        /// </summary>
        SkuRewards GetByKey(IList<BenefitInfo> key);

        SkuRewards GetByKey(long bundleId);
    }
}
