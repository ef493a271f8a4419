/*
 * A field-less event; only its name, "update_version_impression_fail", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UpdateVersionImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public UpdateVersionImpressionFailEvent() 
		: base("update_version_impression_fail")
		{
		}
	}
}
