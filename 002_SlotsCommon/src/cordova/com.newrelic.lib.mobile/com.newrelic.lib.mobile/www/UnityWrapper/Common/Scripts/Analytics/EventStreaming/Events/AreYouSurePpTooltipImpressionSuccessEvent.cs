/*
 * Builds an are_you_sure_pp_tooltip_impression_success event that carries only the funnel id,
 * stored as an invariant-culture string or left null when none is given.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class AreYouSurePpTooltipImpressionSuccessEvent : ESEventBase
    {
        public string tran_funnel_id;

        public AreYouSurePpTooltipImpressionSuccessEvent(object tranFunnelId)
            : base("are_you_sure_pp_tooltip_impression_success")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
        }
    }
}
