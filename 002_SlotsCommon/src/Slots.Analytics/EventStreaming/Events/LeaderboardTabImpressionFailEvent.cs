/*
 * A field-less event; only its name, "leaderboard_tab_impression_fail", reaches the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LeaderboardTabImpressionFailEvent : global::EventStreaming.ESEventBase
	{
		public LeaderboardTabImpressionFailEvent() 
		: base("leaderboard_tab_impression_fail")
		{
		}
	}
}
