using System;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The express super bonus: how long it lasts.
    /// </summary>
    public class ExpressSuperBonusBenefitIconState : BenefitIconStateBase
    {
        public TimeSpan Duration { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
