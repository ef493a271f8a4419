/*
 * Carries only the "user_profile_email_error_tooltip_impression_fail" name passed to the base
 * class; the event has no fields.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserProfileEmailErrorTooltipImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public UserProfileEmailErrorTooltipImpressionFailEvent() 
		: base("user_profile_email_error_tooltip_impression_fail")
		{
		}
	}
}
