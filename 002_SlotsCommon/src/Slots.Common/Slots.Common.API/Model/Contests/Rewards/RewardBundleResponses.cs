/*
 * Contest reward bundles. The request carries the instance ids as a single string, and the
 * response groups bundles per contest instance, each bundle pairing SKU items with the range of
 * places it covers.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Contests
{
    public class ContestRewardBundlesRequest
    {
        public string contestInstanceIds;
    }

    public class ContestRewardBundlesResponse
    {
        public IEnumerable<ContestInstance> BundlesByContestInstance { get; set; }
    }

    public class ContestInstance
    {
        public long ContestInstanceId { get; set; }
        public IEnumerable<Bundles> Bundles { get; set; }
    }

    public class Bundles
    {
        public IEnumerable<SkuItem> Items { get; set; }
        public Place Places { get; set; }
    }

    public class SkuItem
    {
        public int SkuId { get; set; }
        /// <summary>
        /// SkuData is typed as object, so its shape is left to whoever reads it.
        /// </summary>
        public object SkuData { get; set; }
    }

    /// <summary>
    /// From and To bound the range of places a bundle covers.
    /// </summary>
    public class Place
    {
        public int From { get; set; }
        public int To { get; set; }
    }
}
