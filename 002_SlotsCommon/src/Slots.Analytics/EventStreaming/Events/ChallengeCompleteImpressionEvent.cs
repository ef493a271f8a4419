/*
 * Records a challenge complete impression, storing type and the was_shared flag as
 * invariant-culture strings, with null arguments kept as null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class ChallengeCompleteImpressionEvent : global::EventStreaming.ESEventBase
	{
		public string type;
		public string was_shared;
		
		
		
		public ChallengeCompleteImpressionEvent(
			object type, 
			object wasShared) 
		: base("challenge_complete_impression")
		{
			this.type = type != null ? System.Convert.ToString(type, CultureInfo.InvariantCulture) : null;
			// A bool true is stored as "True", capitalised.
			was_shared = wasShared != null ? System.Convert.ToString(wasShared, CultureInfo.InvariantCulture) : null;
		}
	}
}
