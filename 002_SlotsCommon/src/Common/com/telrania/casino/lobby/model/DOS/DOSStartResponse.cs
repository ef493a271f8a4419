/*
 * State returned when DOS starts: the current round index against the maximum rounds, the original
 * win amount, the card history and a dosToken string.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosStartMessage")]
	public class DOSStartResponse : BaseResponse
	{
		public int currentRoundIndex { get; set; }

		public int maxRoundsAmount { get; set; }

		public double originalWinAmount { get; set; }

		public List<string> cardHistory { get; set; }

		public string dosToken { get; set; }
	}
}
