/*
 * DOS bet request carrying only the chosen colorType string beside the inherited ApiRequest
 * members.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.DOS
{
	[RpcObject("com.telrania.casino.messages.request.doubleorsomething.DosBetRequest")]
	public class DOSBetRequest : ApiRequest
	{
		public string colorType { get; set; }
	}
}
