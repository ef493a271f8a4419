/*
 * A parameterless event carrying nothing but the "email_inapp_no_email_tooltip_impression_success"
 * name given to the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappNoEmailTooltipImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public EmailInappNoEmailTooltipImpressionSuccessEvent() 
		: base("email_inapp_no_email_tooltip_impression_success")
		{
		}
	}
}
