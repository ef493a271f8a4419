/*
 * Builds a boost_mode_dialog_action event from a funnel id, a dialog type id and an action id.
 * Each value is converted to an invariant-culture string, and nulls are kept as null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class BoostModeDialogActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string dialog_type_id;
        public string action_id;

        /// <summary>
        /// All three parameters are typed object, so a call that swaps dialogTypeId and actionId
        /// still compiles and fills the wrong fields.
        /// </summary>
        public BoostModeDialogActionEvent(object tranFunnelId, object dialogTypeId, object actionId)
            : base("boost_mode_dialog_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.dialog_type_id = (dialogTypeId == null ? null : Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture));
            this.action_id = (actionId == null ? null : Convert.ToString(actionId, CultureInfo.InvariantCulture));
        }
    }
}
