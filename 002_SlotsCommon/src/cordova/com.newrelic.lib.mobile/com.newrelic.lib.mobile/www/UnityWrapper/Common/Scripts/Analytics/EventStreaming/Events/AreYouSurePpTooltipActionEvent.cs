/*
 * Builds an are_you_sure_pp_tooltip_action event from a funnel id and an action id. Each argument
 * is stored as an invariant-culture string, and a null argument leaves its field null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class AreYouSurePpTooltipActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string action_id;

        public AreYouSurePpTooltipActionEvent(object tranFunnelId, object actionId)
            : base("are_you_sure_pp_tooltip_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.action_id = (actionId == null ? null : Convert.ToString(actionId, CultureInfo.InvariantCulture));
        }
    }
}
