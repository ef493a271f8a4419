/*
 * Base for server API clients: it holds the communicator a subclass supplies and builds RpcAddress
 * objects, one per RPC method, each pairing a request placement with an HTTP verb and response
 * flags. Subclasses create addresses through these helpers and pass them to a request pipeline.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Core.Http;

namespace Slots.Common.API.Abstract {
    public abstract class ApiBase
    {
        protected readonly IServerCommunicator ServerCommunicator;

        protected ApiBase(IServerCommunicator serverCommunicator)
        {
            this.ServerCommunicator = serverCommunicator;
        }

        /// <summary>
        /// GET parameters travel in the query string, and this is the only helper that also adds
        /// WithNoCache.
        /// </summary>
        protected RpcAddress CreateAddressGet(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.QueryString, HttpMethod.Get)
                .WithNoCache()
                .WithExpectNonSuccessStatusCode();
        }

        /// <summary>
        /// This POST address places its payload in the body rather than the query string.
        /// </summary>
        protected RpcAddress CreateAddressPost(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.PostBody, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
        }

        protected RpcAddress CreateAddressPut(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.QueryString, HttpMethod.Put)
                .WithExpectNonSuccessStatusCode();
        }
        
        protected RpcAddress CreateAddressPostWithQueryString(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.QueryString, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
        }

        protected RpcAddress CreateAddressDelete(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, RequestPlacement.QueryString, HttpMethod.Post)
                .WithExpectNullData();
        }
    }
}
