/*
 * Merge request pairing two full authentication requests: one for the account merged from and one
 * for the account merged into.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Authentication.Model
{
	[RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.MergeRequest")]
	public class MergeRequest : ApiRequest
	{
		public AuthenticationApiRequest fromAuthenticationRequest { get; set; }
		public AuthenticationApiRequest toAuthenticationRequest { get; set; }
	}
}
