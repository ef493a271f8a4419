/*
 * Disposable controller that asynchronously sets up a promotion wheel layout from an offer and a
 * canvas node, and asynchronously handles a successful purchase.
 */
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Scene.V3;
using Slots.Common.PaymentsV2;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates
{
    public interface IPromotionWheelLayoutController : IDisposable
    {
        Task InitializeAsync(IPersonalOffer offer, ContainerNode canvas);
        Task HandleSuccessfulPurchaseAsync(PaymentInfo paymentInfo);
    }
}
