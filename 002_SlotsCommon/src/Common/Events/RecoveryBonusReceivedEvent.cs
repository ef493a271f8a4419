/*
 * Immutable event carrying an int id, a long SKU id and the SkuData object, all stored as given.
 */
using Slots.Common.API.Model.Common;

namespace Slots.Common.Events
{
    public class RecoveryBonusReceivedEvent
    {
        public int Id { get; }
        public long SkuId { get; }
        public SkuData SkuData { get; }

        public RecoveryBonusReceivedEvent(int id, long skuId, SkuData skuData)
        {
            Id = id;
            SkuId = skuId;
            SkuData = skuData;
        }
    }
}
