/*
 * Builds a provider_buy_dialog_user_action event from a funnel id, the user's action and a flag.
 * Each is stored as an invariant-culture string, or as null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class ProviderBuyDialogUserActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string user_action;
        public string is_nps;

        public ProviderBuyDialogUserActionEvent(object tranFunnelId, object userAction, object isNps)
            : base("provider_buy_dialog_user_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.user_action = (userAction == null ? null : Convert.ToString(userAction, CultureInfo.InvariantCulture));
            // A bool argument is stored as "True" or "False".
            this.is_nps = (isNps == null ? null : Convert.ToString(isNps, CultureInfo.InvariantCulture));
        }
    }
}
