/*
 * Empty DOS collect request; it shares its remote name with the other plain client requests.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.common.messages.requests.ClientRequest")]
	public class DOSCollectRequest : ApiRequest
	{
	}
}
