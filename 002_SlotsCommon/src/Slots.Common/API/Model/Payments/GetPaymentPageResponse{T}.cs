/*
 * Generic twin of GetPaymentPageResponse whose page uses PaymentPage<T> with typed SKU data.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetPaymentPageResponse<T>
    {
        public int? UserTier { get; set; }
        public int PaymentPageType { get; set; }
        public string PaymentPageHash { get; set; }
        public PaymentPage<T> PaymentPage { get; set; }
    }
}
