/*
 * Outcome of one DOS bet: the chosen card, whether the user won, the lose option and any level-up
 * details.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Plugin.Model;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosBetMessage")]
	public class DosBetResponse : BaseResponse
	{
		public string chosenCard { get; set; }

		public bool userWin { get; set; }

		public LoseOption loseOption { get; set; }

		public DosLevelUpInfo dosLevelUpInfo { get; set; }
		
	}
}
