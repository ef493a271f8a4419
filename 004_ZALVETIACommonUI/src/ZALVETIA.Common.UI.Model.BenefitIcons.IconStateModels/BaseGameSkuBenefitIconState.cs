/*
 * Holds a benefit's base game sku info, and Accept hands this object to the visitor's Visit
 * overload for this type.
 */
using Slots.Common.BaseGameSku;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The base game sku a benefit gives.
    /// </summary>
    public class BaseGameSkuBenefitIconState : BenefitIconStateBase
    {
        public BaseGameSkuBenefitInfoBase BenefitInfo { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
