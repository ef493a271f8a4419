/*
 * Payload that refers to a box by its long id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class SkuBoxSkuData
    {
        public long SkuBoxId { get; set; }
    }
}
