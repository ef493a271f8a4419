/*
 * Builds a user_buy_action event describing where a purchase began: the funnel id, the source of
 * the buy action, the payment method and the application state. Each value is stored as an
 * invariant-culture string, or as null when absent.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class UserBuyActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string buy_action_source;
        public string payment_method;
        public string application_state;

        /// <summary>
        /// If an enum value is passed for any of these parameters, it is stored by its member name,
        /// because enum formatting ignores the culture argument.
        /// </summary>
        public UserBuyActionEvent(object tranFunnelId, object buyActionSource, object paymentMethod, object applicationState)
            : base("user_buy_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.buy_action_source = (buyActionSource == null ? null : Convert.ToString(buyActionSource, CultureInfo.InvariantCulture));
            this.payment_method = (paymentMethod == null ? null : Convert.ToString(paymentMethod, CultureInfo.InvariantCulture));
            this.application_state = (applicationState == null ? null : Convert.ToString(applicationState, CultureInfo.InvariantCulture));
        }
    }
}
