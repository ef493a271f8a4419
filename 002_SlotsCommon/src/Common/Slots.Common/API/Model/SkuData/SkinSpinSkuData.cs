/*
 * Payload carrying a single skin id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class SkinSpinSkuData
    {
        public int SkinId { get; set; }
    }


}
