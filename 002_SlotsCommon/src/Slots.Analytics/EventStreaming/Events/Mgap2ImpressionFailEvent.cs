/*
 * Records a failed Mgap2 impression with its funnel id, original transaction id and cost, each
 * stored as an invariant-culture string or null. Its fields match the success event; only the name
 * differs.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class Mgap2ImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public string tran_funnel_id;
		public string orig_tran_id;
		public string mgap_cost;
		
		
		
		public Mgap2ImpressionFailEvent(
			object tranFunnelId, 
			object origTranId, 
			object mgapCost) 
		: base("mgap2_impression_fail")
		{
			tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture) : null;
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			mgap_cost = mgapCost != null ? System.Convert.ToString(mgapCost, CultureInfo.InvariantCulture) : null;
		}
	}
}
