using System;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The pet's wash-me time a benefit gives.
    /// </summary>
    public class PetWashMeBenefitIconState : BenefitIconStateBase
    {
        public TimeSpan Duration { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
