namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    /// <summary>
    /// A benefit of a personal offer, kept by type in <see cref="IBenefitsProvider"/>.
    /// </summary>
    public interface IOfferBenefit
    {
    }
}
