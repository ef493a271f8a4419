/*
 * Returns PaymentMethod.Pras on every call, with no inputs and no state.
 */
using Slots.Common.DeviceInfo;
using Slots.Common.Payments.Abstract;

namespace Slots.Common.Payments.EPayments
{
    public class EpaymentMethodProvider : IPaymentMethodProvider
    {
        public PaymentMethod GetPaymentMethod()
        {
            return PaymentMethod.Pras;
        }
    }
}
