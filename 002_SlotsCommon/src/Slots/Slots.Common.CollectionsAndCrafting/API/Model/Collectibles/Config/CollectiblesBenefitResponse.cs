/*
 * Rewards per album and per set. Each AlbumBenefit carries its own long reward and bundle id, plus
 * SetBenefit entries that carry the same pair for each set id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class CollectiblesBenefitResponse
    {
        public List<AlbumBenefit> Albums { get; set; }
    }

    public class AlbumBenefit
    {
        public int Id { get; set; }
        public long Reward { get; set; }
        public List<SetBenefit> Sets { get; set; }
        public long ExternalBundleId { get; set; }
    }

    public class SetBenefit
    {
        public int Id { get; set; }
        public long Reward { get; set; }
        public long ExternalBundleId { get; set; }
    }
}
