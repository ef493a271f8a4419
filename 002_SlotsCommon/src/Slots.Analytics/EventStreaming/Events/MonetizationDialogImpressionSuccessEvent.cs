/*
 * Records a successful monetization dialog impression with the same five fields as the fail event,
 * in the same constructor order. Each argument is converted with the invariant culture, and a null
 * argument leaves its field null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class MonetizationDialogImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public string tran_funnel_id;
		public string image_url;
		public string sku_id;
		public string cost;
		public string dialog_name;
		
		
		
		public MonetizationDialogImpressionSuccessEvent(
			object tranFunnelId, 
			object imageUrl, 
			object skuId, 
			object cost, 
			object dialogName) 
		: base("monetization_dialog_impression_success")
		{
			tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture) : null;
			image_url = imageUrl != null ? System.Convert.ToString(imageUrl, CultureInfo.InvariantCulture) : null;
			sku_id = skuId != null ? System.Convert.ToString(skuId, CultureInfo.InvariantCulture) : null;
			// The this. qualifier is needed because the parameter cost shares the field's name;
			// without it the parameter would be assigned to itself.
			this.cost = cost != null ? System.Convert.ToString(cost, CultureInfo.InvariantCulture) : null;
			dialog_name = dialogName != null ? System.Convert.ToString(dialogName, CultureInfo.InvariantCulture) : null;
		}
	}
}
