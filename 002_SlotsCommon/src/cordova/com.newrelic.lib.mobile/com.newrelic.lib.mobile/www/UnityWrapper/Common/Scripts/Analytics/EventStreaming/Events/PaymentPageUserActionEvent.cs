/*
 * Builds a payment_page_user_action event that records a choice made on a payment page. It holds
 * the page visuals, the user action, the chosen option's cost, SKU, number and quantity, a
 * quick-buy flag, extra SKU data and the page id. The event name is passed to ESEventBase. Each
 * value is stored as an invariant-culture string, and nulls are kept as null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class PaymentPageUserActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string image_url;
        public string buy_button_url;
        public string user_action;
        public string option_cost;
        public string option_sku_id;
        public string chosen_option_number;
        public string option_quantity;
        public string is_quick_buy_payment;
        public string sku_additional_data;
        public string page_id;

        /// <summary>
        /// The constructor takes eleven object parameters in a fixed order. Because any type is
        /// accepted, a transposed argument still compiles and lands in the wrong field, so call
        /// sites must follow this order.
        /// </summary>
        public PaymentPageUserActionEvent(object tranFunnelId, object imageUrl, object buyButtonUrl, object userAction, object optionCost, object optionSkuId, object chosenOptionNumber, object optionQuantity, object isQuickBuyPayment, object skuAdditionalData, object pageId)
            : base("payment_page_user_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            this.buy_button_url = (buyButtonUrl == null ? null : Convert.ToString(buyButtonUrl, CultureInfo.InvariantCulture));
            this.user_action = (userAction == null ? null : Convert.ToString(userAction, CultureInfo.InvariantCulture));
            // A decimal cost such as 9.99 is written as "9.99" with the invariant culture,
            // independent of the player's locale.
            this.option_cost = (optionCost == null ? null : Convert.ToString(optionCost, CultureInfo.InvariantCulture));
            this.option_sku_id = (optionSkuId == null ? null : Convert.ToString(optionSkuId, CultureInfo.InvariantCulture));
            this.chosen_option_number = (chosenOptionNumber == null ? null : Convert.ToString(chosenOptionNumber, CultureInfo.InvariantCulture));
            this.option_quantity = (optionQuantity == null ? null : Convert.ToString(optionQuantity, CultureInfo.InvariantCulture));
            // A bool flag is stored as "True" or "False".
            this.is_quick_buy_payment = (isQuickBuyPayment == null ? null : Convert.ToString(isQuickBuyPayment, CultureInfo.InvariantCulture));
            this.sku_additional_data = (skuAdditionalData == null ? null : Convert.ToString(skuAdditionalData, CultureInfo.InvariantCulture));
            this.page_id = (pageId == null ? null : Convert.ToString(pageId, CultureInfo.InvariantCulture));
        }
    }
}
