/*
 * Request shape holding a single feature string, serialized under the field name feature.
 */
namespace Slots.Common.API.Model.DynamicPaymentPage.Model
{
    public class DppFeatureTypeRequest
    {
        public string feature;
    }
}
