/*
 * Request carrying a page id and an array of page attribute ids for a multiple-purchase call.
 */
namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseServiceMultiplePurchaseRequest
    {
        public long[] page_attribute_ids;
        public int page_id;
    }
}
