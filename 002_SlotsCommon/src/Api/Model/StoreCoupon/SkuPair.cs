/*
 * Links an optional SKU id to a required page type id.
 */
namespace Slots.Common.API.Model.StoreCoupon
{
    public class SkuPair
    {
        public int? skuId { get; set; }
        public int pageTypeId { get; set; }
    }
}
