/*
 * Versioned, authenticated payment page requests keyed by page type or by page id, both carrying a
 * screen resolution id and a page hash.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetPaymentPageRequest : AuthenticatedRequestWithApiVersion
    {
        public int paymentPageType;
        public int screenResolutionId;
        public string paymentPageHash;
    }

    /// <summary>
    /// Same fields as GetPaymentPageRequest, except that pageId replaces paymentPageType.
    /// </summary>
    public class GetPaymentPageByIdLegacyRequest : AuthenticatedRequestWithApiVersion
    {
        public int pageId;
        public int screenResolutionId;
        public string paymentPageHash;
    }
}
