/*
 * Records a challenge center impression: the constructor passes the event name to the base class
 * and stores type, state and source as invariant-culture strings.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class ChallengeCenterImpressionEvent : global::EventStreaming.ESEventBase
	{
		public string type;
		public string state;
		public string source;
		
		
		
		public ChallengeCenterImpressionEvent(
			object type, 
			object state, 
			object source) 
		: base("challenge_center_impression")
		{
			// A null argument stays null here, where Convert.ToString alone would return an empty
			// string. A double 2.5 becomes "2.5" whatever the device culture.
			this.type = type != null ? System.Convert.ToString(type, CultureInfo.InvariantCulture) : null;
			this.state = state != null ? System.Convert.ToString(state, CultureInfo.InvariantCulture) : null;
			this.source = source != null ? System.Convert.ToString(source, CultureInfo.InvariantCulture) : null;
		}
	}
}
