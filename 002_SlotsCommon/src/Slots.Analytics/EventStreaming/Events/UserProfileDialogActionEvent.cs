/*
 * Records a user profile dialog action, pairing dialog_type_id with action_id; both become
 * invariant-culture strings and null arguments stay null. The layout matches the vault dialog
 * action event.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserProfileDialogActionEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		public string action_id;
		
		
		
		public UserProfileDialogActionEvent(
			object dialogTypeId, 
			object actionId) 
		: base("user_profile_dialog_action")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
			action_id = actionId != null ? System.Convert.ToString(actionId, CultureInfo.InvariantCulture) : null;
		}
	}
}
