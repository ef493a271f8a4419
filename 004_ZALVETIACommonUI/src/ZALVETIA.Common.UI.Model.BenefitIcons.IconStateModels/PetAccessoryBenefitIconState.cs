/*
 * Carries an integer accessory id for a benefit icon; Accept passes this object, typed as its own
 * class, to the visitor's Visit.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The pet accessory a benefit gives.
    /// </summary>
    public class PetAccessoryBenefitIconState : BenefitIconStateBase
    {
        public int AccessoryId { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
