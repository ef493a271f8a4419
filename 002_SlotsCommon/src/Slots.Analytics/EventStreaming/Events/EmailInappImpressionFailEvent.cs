/*
 * A field-less event; only its name, "email_inapp_impression_fail", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public EmailInappImpressionFailEvent() 
		: base("email_inapp_impression_fail")
		{
		}
	}
}
