/*
 * Carries only the "email_inapp_error_tooltip_impression_fail" name passed to the base class; the
 * event has no payload fields.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappErrorTooltipImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public EmailInappErrorTooltipImpressionFailEvent() 
		: base("email_inapp_error_tooltip_impression_fail")
		{
		}
	}
}
