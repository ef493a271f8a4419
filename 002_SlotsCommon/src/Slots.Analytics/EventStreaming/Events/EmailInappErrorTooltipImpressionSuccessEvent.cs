/*
 * A parameterless event whose whole content is the "email_inapp_error_tooltip_impression_success"
 * name passed to the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappErrorTooltipImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public EmailInappErrorTooltipImpressionSuccessEvent() 
		: base("email_inapp_error_tooltip_impression_success")
		{
		}
	}
}
