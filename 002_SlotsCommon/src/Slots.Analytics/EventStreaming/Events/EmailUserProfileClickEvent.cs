/*
 * Records an email click from the user profile, storing target as an invariant-culture string, or
 * null when the argument is null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailUserProfileClickEvent : global::EventStreaming.ESEventBase
	{
		public string target;
		
		
		
		public EmailUserProfileClickEvent(
			object target) 
		: base("email_user_profile_click")
		{
			this.target = target != null ? System.Convert.ToString(target, CultureInfo.InvariantCulture) : null;
		}
	}
}
