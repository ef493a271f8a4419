/*
 * Builds an in_app_user_action event that records what the user did with an in-app message. It
 * stores the funnel id, the message id, the image URL, the action and its data, each as an
 * invariant-culture string or null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class InAppUserActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string in_app_id;
        public string image_url;
        public string user_action;
        public string action_data;

        /// <summary>
        /// All five parameters are typed object, so callers can pass ids or numbers directly. The
        /// conversion to text happens here, not at the call site.
        /// </summary>
        public InAppUserActionEvent(object tranFunnelId, object inAppId, object imageUrl, object userAction, object actionData)
            : base("in_app_user_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.in_app_id = (inAppId == null ? null : Convert.ToString(inAppId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            this.user_action = (userAction == null ? null : Convert.ToString(userAction, CultureInfo.InvariantCulture));
            this.action_data = (actionData == null ? null : Convert.ToString(actionData, CultureInfo.InvariantCulture));
        }
    }
}
