/*
 * Records the open_other_profile_action event with source_id as an invariant-culture string; a
 * null source id leaves the field null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class OpenOtherProfileActionEvent : global::EventStreaming.ESEventBase
	{
		public string source_id;
		
		
		
		public OpenOtherProfileActionEvent(
			object sourceId) 
		: base("open_other_profile_action")
		{
			source_id = sourceId != null ? System.Convert.ToString(sourceId, CultureInfo.InvariantCulture) : null;
		}
	}
}
