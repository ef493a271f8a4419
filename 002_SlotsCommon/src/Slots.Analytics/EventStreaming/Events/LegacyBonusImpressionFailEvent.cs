/*
 * A field-less event; only its name, "legacy_bonus_impression_fail", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LegacyBonusImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public LegacyBonusImpressionFailEvent() 
		: base("legacy_bonus_impression_fail")
		{
		}
	}
}
