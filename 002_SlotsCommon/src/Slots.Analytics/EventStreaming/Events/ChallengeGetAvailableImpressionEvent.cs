/*
 * Records the outcome of fetching available challenges, storing status and error as
 * invariant-culture strings; a null error stays null instead of becoming an empty string.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class ChallengeGetAvailableImpressionEvent : global::EventStreaming.ESEventBase
	{
		public string status;
		public string error;
		
		
		
		public ChallengeGetAvailableImpressionEvent(
			object status, 
			object error) 
		: base("challenge_get_available_impression")
		{
			this.status = status != null ? System.Convert.ToString(status, CultureInfo.InvariantCulture) : null;
			this.error = error != null ? System.Convert.ToString(error, CultureInfo.InvariantCulture) : null;
		}
	}
}
