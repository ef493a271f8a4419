/*
 * Payment page response that carries a non-generic PaymentPage along with its type and hash.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetPaymentPageResponse
    {
        /// <summary>
        /// Nullable, so a missing user tier stays null instead of becoming 0.
        /// </summary>
        public int? UserTier { get; set; }
        public int PaymentPageType { get; set; }
        public string PaymentPageHash { get; set; }
        public PaymentPage PaymentPage { get; set; }
    }
}
