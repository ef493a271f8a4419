/*
 * Aggregates a list of coupon entities into one collect-all inbox item. Value and Number are
 * recomputed from Coupons on every read, counting only coupons whose State has the CanCollect
 * flag.
 */
using Slots.Common.API.Model.Coupons;
using Slots.Common.Entities.Inbox.Coupons;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Entities.Inbox
{
    public class CollectAllEntity : IInboxEntity
    {
        public long InboxId => 0;
        public string SenderId => null;
        public string SenderSnId => "";
        public string Name => "";
        public InboxItemState State { get; set; }
        public Coupon[] CollectedCoupons { get; set; }
        public bool IsCoinsVisible { get; set; }
        /// <summary>
        /// Example: coupons worth 10, 20 and 30, where only the first two have CanCollect, give
        /// Value 30 and Number 2.
        /// </summary>
        public double Value => Coupons.Where(x => x.State.HasFlag(InboxItemState.CanCollect)).Sum(x => x.Value);
        public bool IsAppliedByUser => State == InboxItemState.None;

        public int Number => Coupons.Count(x => x.State.HasFlag(InboxItemState.CanCollect));

        /// <summary>
        /// Holds the list passed to the constructor, so later changes to that list show up in Value
        /// and Number.
        /// </summary>
        public IReadOnlyCollection<BaseCouponEntity> Coupons { get; }

        public CollectAllEntity(List<BaseCouponEntity> coupons)
        {
            Coupons = coupons;
        }

        public string GetAvatarUri(Monosyne.Size size) => null;

        public bool Equals(IInboxEntity other)
        {
            return other is CollectAllEntity entity &&
                   InboxId == entity.InboxId &&
                   State == entity.State &&
                   Value.IsDoubleEquals(entity.Value);
        }

        public int CompareTo(IInboxEntity other)
        {
            // Returns 0 for any non-collect-all item and -1 for another CollectAllEntity.
            if (!(other is CollectAllEntity))
            {
                return 0;
            }

            return -1;
        }
    }
}
