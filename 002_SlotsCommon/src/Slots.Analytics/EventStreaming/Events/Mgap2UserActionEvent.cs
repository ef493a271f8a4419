/*
 * Records a Mgap2 user action with the funnel id, the original transaction id and the action
 * itself, converting each to an invariant-culture string and keeping null arguments null. An enum
 * passed as the action becomes its name.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class Mgap2UserActionEvent : global::EventStreaming.ESEventBase
	{
		public string tran_funnel_id;
		public string orig_tran_id;
		public string user_action;
		
		
		
		public Mgap2UserActionEvent(
			object tranFunnelId, 
			object origTranId, 
			object userAction) 
		: base("mgap2_user_action")
		{
			tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture) : null;
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			user_action = userAction != null ? System.Convert.ToString(userAction, CultureInfo.InvariantCulture) : null;
		}
	}
}
