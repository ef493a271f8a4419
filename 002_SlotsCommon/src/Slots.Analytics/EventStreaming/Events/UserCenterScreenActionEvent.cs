/*
 * Records a user center screen action, storing action_id as an invariant-culture string, or null
 * when no id is given.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserCenterScreenActionEvent : global::EventStreaming.ESEventBase
	{
		public string action_id;
		
		
		
		public UserCenterScreenActionEvent(
			object actionId) 
		: base("user_center_screen_action")
		{
			action_id = actionId != null ? System.Convert.ToString(actionId, CultureInfo.InvariantCulture) : null;
		}
	}
}
