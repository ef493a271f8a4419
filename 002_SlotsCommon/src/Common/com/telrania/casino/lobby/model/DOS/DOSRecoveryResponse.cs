/*
 * Reply to a DOS recovery request with a single recovery flag.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.response.doubleorsomething.DosRecoveryMessage")]
	public class DOSRecoveryResponse : BaseResponse
	{
		public bool recovery { get; set; }
	}
}
