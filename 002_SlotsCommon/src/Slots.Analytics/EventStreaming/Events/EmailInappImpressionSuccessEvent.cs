/*
 * A field-less event; only its name, "email_inapp_impression_success", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public EmailInappImpressionSuccessEvent() 
		: base("email_inapp_impression_success")
		{
		}
	}
}
