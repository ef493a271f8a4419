/*
 * Base for the service clients. It holds the communicator that every RpcAddress is bound to and
 * offers factories for GET, PUT, POST and POST-with-query addresses. All four factories mark the
 * address with WithExpectNonSuccessStatusCode.
 */
using ApiCommunication.API;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Core.Http;

namespace Slots.Common.API {
	public abstract class ApiBase {
		protected readonly IServerCommunicator ServerCommunicator;

		protected ApiBase(IServerCommunicator serverCommunicator) {
			ServerCommunicator = serverCommunicator;
		}

		protected RpcAddress CreateAddressGet(string rpcMethod) {
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Query, HttpMethod.Get).WithExpectNonSuccessStatusCode();
		}

		/// <summary>
		/// The only factory that places request data in the content. The others, including the POST
		/// variant below, put it in the query.
		/// </summary>
		protected RpcAddress CreateAddressPost(string rpcMethod) {
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Content, HttpMethod.Post).WithExpectNonSuccessStatusCode();
		}

		protected RpcAddress CreateAddressPut(string rpcMethod) {
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Query, HttpMethod.Put).WithExpectNonSuccessStatusCode();
		}

		protected RpcAddress CreateAddressPostWithQueryString(string rpcMethod) {
			return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.Query, HttpMethod.Post).WithExpectNonSuccessStatusCode();
		}
	}
}
