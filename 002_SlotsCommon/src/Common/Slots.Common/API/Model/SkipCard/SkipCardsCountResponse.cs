/*
 * Reports skip card counts as three separate integers: total, bought and rewarded.
 */
using Newtonsoft.Json;
namespace Slots.Common.API.Model.SkipCard
{
	public class SkipCardsCountResponse
	{
		public int BoughtCardCount { get; set; }
		public int CardCount { get; set; }
		public int RewardedCardCount { get; set; }
	}
}
