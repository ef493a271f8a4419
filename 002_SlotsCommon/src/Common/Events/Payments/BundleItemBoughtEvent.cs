/*
 * Generic event carrying SKU data of any type T, fixed at construction.
 */
namespace Slots.Common.Events.Payments
{
    public class BundleItemBoughtEvent<T>
    {
        public T SkuData { get; }

	    public BundleItemBoughtEvent(T skuData)
	    {
			SkuData = skuData;
	    }
    }
}
