/*
 * Builds an in_app_impression_fail event from nine values about an in-app message. The event name
 * goes to ESEventBase, and each argument is stored in a public string field. Each non-null
 * argument is converted with Convert.ToString under the invariant culture, so a number keeps a
 * period as its decimal separator whatever the device locale. A null argument leaves its field
 * null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class InAppImpressionFailEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string in_app_id;
        public string image_url;
        public string in_app_type;
        public string priority;
        public string next_mca_rorate_after;
        public string next_mca_in_app_id;
        public string action;
        public string action_data;

        public InAppImpressionFailEvent(object tranFunnelId, object inAppId, object imageUrl, object inAppType, object priority, object nextMcaRorateAfter, object nextMcaInAppId, object action, object actionData)
            : base("in_app_impression_fail")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.in_app_id = (inAppId == null ? null : Convert.ToString(inAppId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            this.in_app_type = (inAppType == null ? null : Convert.ToString(inAppType, CultureInfo.InvariantCulture));
            // The priority parameter hides the field of the same name, so the this. prefix is
            // required. Without it the parameter would be assigned to itself and the field would
            // stay null.
            this.priority = (priority == null ? null : Convert.ToString(priority, CultureInfo.InvariantCulture));
            this.next_mca_rorate_after = (nextMcaRorateAfter == null ? null : Convert.ToString(nextMcaRorateAfter, CultureInfo.InvariantCulture));
            this.next_mca_in_app_id = (nextMcaInAppId == null ? null : Convert.ToString(nextMcaInAppId, CultureInfo.InvariantCulture));
            this.action = (action == null ? null : Convert.ToString(action, CultureInfo.InvariantCulture));
            this.action_data = (actionData == null ? null : Convert.ToString(actionData, CultureInfo.InvariantCulture));
        }
    }
}
