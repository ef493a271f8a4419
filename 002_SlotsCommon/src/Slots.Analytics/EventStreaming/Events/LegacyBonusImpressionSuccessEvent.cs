/*
 * A field-less event; only its name, "legacy_bonus_impression_success", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LegacyBonusImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public LegacyBonusImpressionSuccessEvent() 
		: base("legacy_bonus_impression_success")
		{
		}
	}
}
