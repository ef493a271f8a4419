/*
 * Records an action in the new lobby bottom panel, storing action_id as an invariant-culture
 * string, or null when no id is given.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class NewLobbyBottomPanelActionEvent : global::EventStreaming.ESEventBase
	{
		public string action_id;
		
		
		
		public NewLobbyBottomPanelActionEvent(
			object actionId) 
		: base("new_lobby_bottom_panel_action")
		{
			action_id = actionId != null ? System.Convert.ToString(actionId, CultureInfo.InvariantCulture) : null;
		}
	}
}
