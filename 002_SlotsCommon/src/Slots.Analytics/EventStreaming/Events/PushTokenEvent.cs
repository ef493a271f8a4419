/*
 * Records a push token converted to an invariant-culture string; a null token leaves the field
 * null rather than empty.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class PushTokenEvent : global::EventStreaming.ESEventBase
	{
		public string push_token;
		
		
		
		public PushTokenEvent(
			object pushToken) 
		: base("push_token")
		{
			push_token = pushToken != null ? System.Convert.ToString(pushToken, CultureInfo.InvariantCulture) : null;
		}
	}
}
