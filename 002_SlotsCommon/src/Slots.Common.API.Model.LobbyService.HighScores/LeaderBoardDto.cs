/*
 * One leaderboard row with the user id, name, UserSnId, level and ImageIdx, and no logic.
 */
namespace Slots.Common.API.Model.LobbyService.HighScores
{

	public class LeaderBoardDto
	{
		public long UserId { get; set; }
		public string UserName { get; set; }
		public string UserSnId { get; set; }
		public int Level { get; set; }
		public string ImageIdx { get; set; }
	}
}
