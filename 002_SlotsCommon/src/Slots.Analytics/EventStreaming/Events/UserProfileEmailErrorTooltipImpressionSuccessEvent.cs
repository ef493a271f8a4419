/*
 * A parameterless event whose whole content is the
 * "user_profile_email_error_tooltip_impression_success" name handed to the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserProfileEmailErrorTooltipImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public UserProfileEmailErrorTooltipImpressionSuccessEvent() 
		: base("user_profile_email_error_tooltip_impression_success")
		{
		}
	}
}
