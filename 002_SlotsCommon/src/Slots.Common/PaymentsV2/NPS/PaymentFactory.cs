/*
 * Builds Payment objects with PaymentExtra, either for a new purchase from its extra data or for
 * an existing store purchase, which gets an empty PaymentExtra attached.
 */
using InAppPurchases;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentFactory<TPurchase> : IPaymentFactory<TPurchase, PaymentExtra> where TPurchase : Purchase
    {
        public Payment<TPurchase, PaymentExtra> Create(string productName, PaymentExtra extra)
        {
            return new Payment<TPurchase, PaymentExtra>(productName, extra);
        }

        public Payment<TPurchase, PaymentExtra> Create(string productName, TPurchase purchase)
        {
            return new Payment<TPurchase, PaymentExtra>(productName, new PaymentExtra()) { Purchase = purchase };
        }
    }
}
