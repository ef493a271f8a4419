/*
 * Offer benefit holding TreatPointsBenefitIconState values keyed by int. The constructor stores
 * the caller's dictionary reference, without copying or null checking it.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using Monosyne;
namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Benefits
{
    public class TreatPointsBenefit : IOfferBenefit
    {
        public IDictionary<int, TreatPointsBenefitIconState> TreatPoints { get; }
        public TreatPointsBenefit(IDictionary<int, TreatPointsBenefitIconState> treatPoints)
        {
            TreatPoints = treatPoints;
        }
        
    }
}
