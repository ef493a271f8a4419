namespace Slots.Common.Payments.Model
{
    public enum BillingPaymentMethod
    {
        /// <summary>
        /// Default is CC payment
        /// </summary>
        Default = 0,
        EPayment = 1,
        PX = 2,
        Braintree = 3
    }    
}
