/*
 * Records a vault dialog action, pairing dialog_type_id with action_id; both become
 * invariant-culture strings and null arguments stay null. The layout matches the user profile
 * dialog action.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class VaultDialogActionEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		public string action_id;
		
		
		
		public VaultDialogActionEvent(
			object dialogTypeId, 
			object actionId) 
		: base("vault_dialog_action")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
			action_id = actionId != null ? System.Convert.ToString(actionId, CultureInfo.InvariantCulture) : null;
		}
	}
}
