/*
 * Records a Mgap user action with the original transaction id and the action, both stored as
 * invariant-culture strings, or null when not given.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class MgapUserActionEvent : global::EventStreaming.ESEventBase
	{
		public string orig_tran_id;
		public string user_action;
		
		
		
		public MgapUserActionEvent(
			object origTranId, 
			object userAction) 
		: base("mgap_user_action")
		{
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			user_action = userAction != null ? System.Convert.ToString(userAction, CultureInfo.InvariantCulture) : null;
		}
	}
}
