/*
 * Result of a DOS collect, holding level-up details in dosLevelUpInfo.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosResultMessage")]
	public class DOSCollectResponse : BaseResponse
	{
		public DosLevelUpInfo dosLevelUpInfo { get; set; }
	}
}
