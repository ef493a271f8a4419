/*
 * Records a legacy bonus action, storing action_id as an invariant-culture string, or null when
 * the argument is null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LegacyBonusActionEvent : global::EventStreaming.ESEventBase
	{
		public string action_id;
		
		
		
		public LegacyBonusActionEvent(
			object actionId) 
		: base("legacy_bonus_action")
		{
			action_id = actionId != null ? System.Convert.ToString(actionId, CultureInfo.InvariantCulture) : null;
		}
	}
}
