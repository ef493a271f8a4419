/*
 * Empty request that starts DOS, sent under the shared plain client request name.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.common.messages.requests.ClientRequest")]
	public class DOSStartRequest : ApiRequest
	{
	}
}
