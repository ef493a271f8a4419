/*
 * Identifies an accessory by its numeric id within a string feature id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PetAccessorySkuData
    {

        public string FeatureId { get; set; }

        public int AccessoryId { get; set; }
    }
}
