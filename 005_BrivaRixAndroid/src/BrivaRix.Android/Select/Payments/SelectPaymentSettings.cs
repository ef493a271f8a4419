/*
 * Opens the store's payment settings screen when the payment flow asks for it, but only after the
 * purchase facade has finished initializing.
 */
using System.Threading.Tasks;

using InAppPurchases.Pras;

using Psf.PaymentFlow;
using Psf.PaymentFlow.EPayments;

using Slots.Common.Payments.Abstract;
using IPaymentFlowSettings = Slots.Common.Payments.Abstract.IPaymentFlowSettings;

namespace ZALVETIA.Android.Select.Payments
{
    public class SelectPaymentSettings : IPaymentFlowSettings
    {
        private readonly PrasPurchaseService _prasPurchaseService;
        private readonly IPurchaseServiceFacade<PrasPurchase> _purchaseServiceFacade;

        public SelectPaymentSettings(PrasPurchaseService prasPurchaseService, IPurchaseServiceFacade<PrasPurchase> purchaseServiceFacade)
        {
            _prasPurchaseService = prasPurchaseService;
            _purchaseServiceFacade = purchaseServiceFacade;
        }

        public async Task OpenSettingsAsync()
        {
            // The facade built in SelectPaymentsModule wraps the same singleton
            // PrasPurchaseService, so its initialization is awaited before that service is asked
            // to open the settings.
            await _purchaseServiceFacade.EnsureInitialized();

            await _prasPurchaseService.OpenPaymentSettings();
        }
    }
}
