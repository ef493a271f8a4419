/*
 * Builds a cc_are_you_sure_boost_tooltip_impr_success event from a funnel id and a dialog type id.
 * Each non-null argument becomes an invariant-culture string, and a null argument leaves its field
 * null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class CcAreYouSureBoostTooltipImprSuccessEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string dialog_type_id;

        public CcAreYouSureBoostTooltipImprSuccessEvent(object tranFunnelId, object dialogTypeId)
            : base("cc_are_you_sure_boost_tooltip_impr_success")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.dialog_type_id = (dialogTypeId == null ? null : Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture));
        }
    }
}
