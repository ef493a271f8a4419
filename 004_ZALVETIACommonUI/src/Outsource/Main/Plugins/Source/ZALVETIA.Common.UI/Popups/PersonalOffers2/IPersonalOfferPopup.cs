/*
 * Personal-offer popup that yields a bool result and also holds odds disclosure. Callers
 * initialize it with an offer and a display mode, then give it benefit controllers, a benefits
 * provider and promocodes, and report a successful purchase back through
 * HandleSuccessfulPurchaseAsync.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Benefits;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Slots.Common.API.Model.Payments;
using Slots.Common.BaseGameSku;
using Slots.Common.Managers.PersonalOffer;
using Slots.Common.MachinePurchase;
using Slots.Common.Models;
using Slots.Common.PaymentsV2;
using Slots.Common.StagesBase;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2
{
    public interface IPersonalOfferPopup : IPopupV3<bool>, IOddsHolderUiControl
    {
        /// <summary>
        /// Raised when the offer is accepted. The payload is an Option over an untyped object.
        /// </summary>
        event Action<Option<object>> AcceptOfferClicked;

        Task InitializeAsync(
            IPersonalOffer offer,
            PersonalOfferDisplayMode displayMode
        );

        /// <summary>
        /// Each list and factory parameter defaults to null, so a caller can pass only the ones it
        /// has.
        /// </summary>
        void AddBenefitControllers(
            IList<IBenefitsController> benefitsControllers = null,
            IList<IBenefitsTooltipController> tooltipControllers = null,
            IMachineFeaturesBenefitWidgetFactory widgetFactory = null,
            IBaseGameSkuWidgetFactory baseGameSkuWidgetFactory = null);

        void ProvideBenefits(IBenefitsProvider benefitsProvider);

        void ProvidePromocodes(IList<ZALVETIA.Common.Model.Promocode.PromocodeInfo> promocodes);

        Task HandleSuccessfulPurchaseAsync(PaymentInfo paymentInfo);
        void Update();
    }
}
