/*
 * Records a toaster impression with the type, toaster type, mission and was_shared, each converted
 * to an invariant-culture string, with null arguments left null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class ToasterImpressionEvent : global::EventStreaming.ESEventBase
	{
		public string type;
		public string toaster_type;
		public string mission;
		public string was_shared;
		
		
		
		public ToasterImpressionEvent(
			object type, 
			object toasterType, 
			object mission, 
			object wasShared) 
		: base("toaster_impression")
		{
			this.type = type != null ? System.Convert.ToString(type, CultureInfo.InvariantCulture) : null;
			toaster_type = toasterType != null ? System.Convert.ToString(toasterType, CultureInfo.InvariantCulture) : null;
			this.mission = mission != null ? System.Convert.ToString(mission, CultureInfo.InvariantCulture) : null;
			// A bool argument is stored as "True" or "False", capitalised, not as lowercase
			// JSON-style text.
			was_shared = wasShared != null ? System.Convert.ToString(wasShared, CultureInfo.InvariantCulture) : null;
		}
	}
}
