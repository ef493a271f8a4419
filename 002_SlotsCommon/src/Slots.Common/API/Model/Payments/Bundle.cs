/*
 * Bundle grouping a list of items whose SKU data has the type T.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Payments
{
    public class Bundle<T>
    {
        public int BundleId { get; set; }
        public List<BundleItems<T>> BundleItems { get; set; }
    }
}
