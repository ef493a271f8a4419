/*
 * Records a successful user profile dialog impression, storing dialog_type_id as an
 * invariant-culture string; a null argument leaves the field null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserProfileDialogImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		
		
		
		public UserProfileDialogImpressionSuccessEvent(
			object dialogTypeId) 
		: base("user_profile_dialog_impression_success")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
		}
	}
}
