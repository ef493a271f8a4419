/*
 * SKU data shape whose additional data holds an integer pick amount.
 */
using Newtonsoft.Json;
namespace Slots.Common.API.Model.Contests
{
    public class SkuDataExtraPicks
    {
        public ExtraPicksAdditionalData AdditionalData { get; set; }
    }
    public class ExtraPicksAdditionalData
    {
        public int PickAmount { get; set; }
    }
}
