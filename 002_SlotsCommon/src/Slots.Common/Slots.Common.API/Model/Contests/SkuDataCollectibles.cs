/*
 * SKU data shape whose additional data holds a collectibles package id as an int.
 */
using Newtonsoft.Json;
namespace Slots.Common.API.Model.Contests
{
    public class SkuDataCollectibles
    {
        public CollectiblesAdditionalData AdditionalData { get; set; }
    }

    public class CollectiblesAdditionalData
    {
        public int PackageId { get; set; }
    }
}
