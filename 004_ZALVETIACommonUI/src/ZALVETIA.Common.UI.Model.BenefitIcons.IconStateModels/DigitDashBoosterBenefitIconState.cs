using System;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The digit dash booster: its value and how long it lasts.
    /// </summary>
    public class DigitDashBoosterBenefitIconState : BenefitIconStateBase
    {
        public int Value { get; set; }

        public TimeSpan Duration { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
