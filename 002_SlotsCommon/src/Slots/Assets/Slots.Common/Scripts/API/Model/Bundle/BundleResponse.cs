/*
 * Bundle models. The response has an id, a name and untyped SKU units. A SKU unit entry has an id,
 * data, a multiplier and a SkuId. The request lists the bundle ids to fetch.
 */
using System.Collections.Generic;
using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.Bundle
{
    public class BundleResponse
    {
        public long Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object, so callers convert it before use.
        /// </summary>
        public object SkuUnits
        {
            get;
            set;
        }
    }

    public class BundleSkuUnit
    {
        public string id;
        /// <summary>
        /// Untyped, like SkuUnits above.
        /// </summary>
        public object data;
        public double multiplier;
        public SkuId skuId;
    }

    public class GetBundleRequest
    {
        public IEnumerable<long> bundleIds;
    }
}
