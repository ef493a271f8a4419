/*
 * Records an error impression on the profile edit screen, storing error_id as an invariant-culture
 * string; an int 3 becomes "3", and null stays null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class ProfileEditScreenErrorImpressionEvent : global::EventStreaming.ESEventBase
	{
		public string error_id;
		
		
		
		public ProfileEditScreenErrorImpressionEvent(
			object errorId) 
		: base("profile_edit_screen_error_impression")
		{
			error_id = errorId != null ? System.Convert.ToString(errorId, CultureInfo.InvariantCulture) : null;
		}
	}
}
