/*
 * Pairs an already built SkuBoxModel with a page attribute id; both values are fixed when the
 * object is constructed.
 */
using Monosyne.Scene.V3;

namespace Slots.Common.API.Model.SkuBox
{
    public class SkuBoxBenefitInfo
    {
        public SkuBoxModel BoxModel { get; }
        public int PageAttributeId { get; }

        public SkuBoxBenefitInfo(SkuBoxModel boxModel, int pageAttributeId)
        {
            BoxModel = boxModel;
            PageAttributeId = pageAttributeId;
        }
    }
}
