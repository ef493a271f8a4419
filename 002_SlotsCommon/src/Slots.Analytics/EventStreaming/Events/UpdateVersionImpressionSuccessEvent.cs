/*
 * A field-less event; only its name, "update_version_impression_success", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UpdateVersionImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public UpdateVersionImpressionSuccessEvent() 
		: base("update_version_impression_success")
		{
		}
	}
}
