/*
 * Records a failed Mgap impression with the original transaction id and the cost, stored as
 * invariant-culture strings; unlike the Mgap2 version, it has no funnel id.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class MgapImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public string orig_tran_id;
		public string mgap_cost;
		
		
		
		public MgapImpressionFailEvent(
			object origTranId, 
			object mgapCost) 
		: base("mgap_impression_fail")
		{
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			mgap_cost = mgapCost != null ? System.Convert.ToString(mgapCost, CultureInfo.InvariantCulture) : null;
		}
	}
}
