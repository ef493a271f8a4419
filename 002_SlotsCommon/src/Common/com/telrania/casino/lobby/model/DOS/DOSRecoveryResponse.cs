using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Lobby.Model.Requests2.Base;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosRecoveryMessage")]
	public class DOSRecoveryResponse : BaseResponse
	{
		public bool recovery { get; set; }
	}
}
