/*
 * Records an update version user action, storing user_action as an invariant-culture string; an
 * enum value is stored by its name, and null stays null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UpdateVersionUserActionEvent : global::EventStreaming.ESEventBase
	{
		public string user_action;
		
		
		
		public UpdateVersionUserActionEvent(
			object userAction) 
		: base("update_version_user_action")
		{
			user_action = userAction != null ? System.Convert.ToString(userAction, CultureInfo.InvariantCulture) : null;
		}
	}
}
