/*
 * Store of offer benefits addressed by their type parameter. Callers can test for, read, add
 * (asynchronously) or remove a benefit, and can subscribe or unsubscribe listeners typed to the
 * same benefit type.
 */
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits
{
    public interface IBenefitsProvider
    {
        void AddBenefitListener<T>(Action<T> listener) where T : IOfferBenefit;

        void RemoveBenefitListener<T>(Action<T> listener) where T : IOfferBenefit;


        bool HasBenefit<T>() where T : IOfferBenefit;

        T GetBenefit<T>() where T : IOfferBenefit;

        Task AddBenefitAsync<T>(T benefit) where T : IOfferBenefit;

        void RemoveBenefit<T>() where T : IOfferBenefit;
    }
}
