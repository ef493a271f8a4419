/*
 * Carries the sku box info for one benefit icon; Accept passes this object, typed as its own
 * class, to the visitor's Visit.
 */
using Slots.Common.API.Model.SkuBox;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The sku box a benefit gives.
    /// </summary>
    public class SkuBoxBenefitIconState : BenefitIconStateBase
    {
        public SkuBoxBenefitInfo SkuBoxInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
