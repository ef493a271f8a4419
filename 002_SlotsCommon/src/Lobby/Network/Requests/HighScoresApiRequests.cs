/*
 * Builds high-score requests, either unfiltered or limited to friends.
 */
using Slots.Common.Lobby.Model;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		public HighScoresRequest GetHighScores()
		{
			return new HighScoresRequest();
		}

		/// <summary>
		/// Friend ids are sent as one comma-separated string, so {"a","b"} becomes "a,b" and an
		/// empty array gives an empty string.
		/// </summary>
		public HighScoresRequest GetHighScores(string[] userIds)
		{
			return new HighScoresRequest
			{
				friendsSnIds = string.Join(",", userIds)
			};
		}
	}
}
