/*
 * Describes the outcome of choosing a billing payment method. Instances can only be built through
 * the three static factories, because the constructor is private and the setters are private.
 * Success and Skipped are both successful and differ only in whether a popup was shown. Failed is
 * unsuccessful, carries the Default method and reports the popup as shown.
 */
namespace Slots.Common.Payments.Model
{
    public class BillingPaymentSelectionResult
    {
        public static BillingPaymentSelectionResult Success(BillingPaymentMethod selection)
        {
            return new BillingPaymentSelectionResult(true, selection, true);
        }

        public static BillingPaymentSelectionResult Skipped(BillingPaymentMethod selection)
        {
            return new BillingPaymentSelectionResult(true, selection, false);
        }

        public static BillingPaymentSelectionResult Failed()
        {
            return new BillingPaymentSelectionResult(false, BillingPaymentMethod.Default, true);
        }

        public bool Successful { get; private set; }

        public bool PopupShown { get; private set; }

        public BillingPaymentMethod BillingPaymentMethod { get; private set; }

        /// <summary>
        /// Every factory passes `popupShown` explicitly, so the default of false is not used here.
        /// </summary>
        private BillingPaymentSelectionResult(bool successful, BillingPaymentMethod billingPaymentMethod, bool popupShown = false)
        {
            Successful = successful;
            BillingPaymentMethod = billingPaymentMethod;
            PopupShown = popupShown;
        }
    }
}
