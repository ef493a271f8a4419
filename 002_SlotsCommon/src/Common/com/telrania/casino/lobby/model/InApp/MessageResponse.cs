/*
 * Server reply carrying the list of in-app MessageItem entries.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.InApp
{
	[RpcObject("com.telrania.casino.messages.response.MessageResponse")]
	public class MessageResponse : BaseResponse
	{
		public List<MessageItem> messages { get; set; }
	}
}
