/*
 * A parameterless event whose only content is the "leaderboard_tab_impression_success" name given
 * to the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LeaderboardTabImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public LeaderboardTabImpressionSuccessEvent() 
		: base("leaderboard_tab_impression_success")
		{
		}
	}
}
