/*
 * Records a successful Mgap impression with the original transaction id, the cost and po_id,
 * converted to invariant-culture strings with null kept null. po_id is the one field the fail
 * event lacks.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class MgapImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public string orig_tran_id;
		public string mgap_cost;
		public string po_id;
		
		
		
		public MgapImpressionSuccessEvent(
			object origTranId, 
			object mgapCost, 
			object poId) 
		: base("mgap_impression_success")
		{
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			mgap_cost = mgapCost != null ? System.Convert.ToString(mgapCost, CultureInfo.InvariantCulture) : null;
			po_id = poId != null ? System.Convert.ToString(poId, CultureInfo.InvariantCulture) : null;
		}
	}
}
