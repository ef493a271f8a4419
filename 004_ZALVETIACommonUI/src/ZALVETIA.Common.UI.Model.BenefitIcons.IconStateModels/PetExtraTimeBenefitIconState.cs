/*
 * Carries an icon type and a TimeSpan duration for a pet extra time benefit; Accept passes this
 * object, typed as its own class, to the visitor's Visit.
 */
using System;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The pet bar's extra time a benefit gives.
    /// </summary>
    public class PetExtraTimeBenefitIconState : BenefitIconStateBase
    {
        public BenefitIconType BenefitIconType { get; set; }

        public TimeSpan Duration { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
