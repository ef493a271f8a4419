/*
 * Builds a payment_page_impression_success event from the same six payment-page values as the fail
 * event, in the same order. The event name goes to ESEventBase. Each argument is stored as an
 * invariant-culture string, or as null when absent.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class PaymentPageImpressionSuccessEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string image_url;
        public string buy_button_url;
        public string page_id;
        public string promo_code;
        public string promo_code_multiplier;

        public PaymentPageImpressionSuccessEvent(object tranFunnelId, object imageUrl, object buyButtonUrl, object pageId, object promoCode, object promoCodeMultiplier)
            : base("payment_page_impression_success")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            // A string argument such as a URL passes through Convert.ToString unchanged, so only
            // non-string values are actually reformatted.
            this.buy_button_url = (buyButtonUrl == null ? null : Convert.ToString(buyButtonUrl, CultureInfo.InvariantCulture));
            this.page_id = (pageId == null ? null : Convert.ToString(pageId, CultureInfo.InvariantCulture));
            this.promo_code = (promoCode == null ? null : Convert.ToString(promoCode, CultureInfo.InvariantCulture));
            this.promo_code_multiplier = (promoCodeMultiplier == null ? null : Convert.ToString(promoCodeMultiplier, CultureInfo.InvariantCulture));
        }
    }
}
