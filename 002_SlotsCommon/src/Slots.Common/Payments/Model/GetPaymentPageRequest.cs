/*
 * Plain request payload asking for a payment page by user, session, page type, resolution id and
 * page hash.
 */
namespace Slots.Common.Payments.Model
{
    public class GetPaymentPageRequest
    {
        public const string apiVersion = "2.0";
        public string userId;
        public string sessionId;
        public int paymentPageType;
        public int screenResolutionId;
        public string paymentPageHash;
    }
}
