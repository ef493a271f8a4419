/*
 * Records a failed vault dialog impression, storing dialog_type_id as an invariant-culture string,
 * or null when the argument is null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class VaultDialogImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		
		
		
		public VaultDialogImpressionFailEvent(
			object dialogTypeId) 
		: base("vault_dialog_impression_fail")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
		}
	}
}
