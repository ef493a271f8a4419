/*
 * Raw collectibles payload with a package id, a trigger string and item ids, plus a model derived
 * from ChestInfo whose trigger is a typed CollectiblesTriggerType.
 */
using Slots.Common.API.Model.Collectibles;
using System.Collections.Generic;

namespace Slots.Common.API.Model.SkuData
{
    public class CollectiblesSkuData
    {
        public int PackageId { get; set; }
        public string TriggerType { get; set; }
        public IList<int> ListOfItems { get; set; }
    }

    public class CollectiblesSkuModel : ChestInfo
    {
        public CollectiblesTriggerType TriggerType { get; set; }
    }
}
