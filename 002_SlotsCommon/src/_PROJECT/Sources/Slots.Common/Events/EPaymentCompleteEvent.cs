/*
 * Event bundling a purchase status, a verify status and a correlation id; all three are get-only
 * properties set once by the constructor and never changed afterwards.
 */
using InAppPurchases;

namespace Slots.Common.Events
{
    public class EPaymentCompleteEvent
    {
        public PurchaseStatus PurchaseStatus { get; }
        public VerifyStatus VerifyStatus { get; }
        public string CorrelationId { get; }

        public EPaymentCompleteEvent(PurchaseStatus purchaseStatus, VerifyStatus verifyStatus, string correlationId)
        {
            PurchaseStatus = purchaseStatus;
            VerifyStatus = verifyStatus;
            CorrelationId = correlationId;
        }
    }
}
