/*
 * Records a successful vault dialog impression, storing dialog_type_id as an invariant-culture
 * string; a null argument leaves the field null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class VaultDialogImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		
		
		
		public VaultDialogImpressionSuccessEvent(
			object dialogTypeId) 
		: base("vault_dialog_impression_success")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
		}
	}
}
