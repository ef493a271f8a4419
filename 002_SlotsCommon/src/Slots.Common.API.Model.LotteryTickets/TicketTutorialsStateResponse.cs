/*
 * Two flags saying whether the lobby and machine ticket tutorials were shown.
 */
namespace Slots.Common.API.Model.LotteryTickets
{
	public class TicketTutorialsStateResponse
	{
		public bool LobbyTutorialShown { get; set; }
		public bool MachineTutorialShown { get; set; }
	}
}
