/*
 * Records initial tracking data: funnel id, link type and link, each converted to an
 * invariant-culture string, with null arguments kept null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class InitialTrackingEvent : global::EventStreaming.ESEventBase
	{
		public string funnel_id;
		public string link_type;
		public string link;
		
		
		
		public InitialTrackingEvent(
			object funnelId, 
			object linkType, 
			object link) 
		: base("initial_tracking")
		{
			// Parameters are camelCase and fields are snake_case, so the this. qualifier is needed
			// only where the names coincide, as with link.
			funnel_id = funnelId != null ? System.Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
			link_type = linkType != null ? System.Convert.ToString(linkType, CultureInfo.InvariantCulture) : null;
			this.link = link != null ? System.Convert.ToString(link, CultureInfo.InvariantCulture) : null;
		}
	}
}
