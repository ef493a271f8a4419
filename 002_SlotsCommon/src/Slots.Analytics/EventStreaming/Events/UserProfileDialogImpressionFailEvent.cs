/*
 * Records a failed user profile dialog impression, storing dialog_type_id as an invariant-culture
 * string, or null when the argument is null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserProfileDialogImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public string dialog_type_id;
		
		
		
		public UserProfileDialogImpressionFailEvent(
			object dialogTypeId) 
		: base("user_profile_dialog_impression_fail")
		{
			dialog_type_id = dialogTypeId != null ? System.Convert.ToString(dialogTypeId, CultureInfo.InvariantCulture) : null;
		}
	}
}
