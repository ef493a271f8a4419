/*
 * Client for the ticket endpoints of the shareable-services server. Each call formats a route from
 * the machine id, builds a POST address carrying the current session headers, and sends it through
 * the session-checking request conveyor. GetTicket returns the server's ticket DTO. ExtendTicket
 * posts to a route that also holds the ticket id and expects no data back.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.SharedSlot.Ticket.Data;
using Slots.Common;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Shared.SharedSlot.Ticket.Api
{
    public class SharedSlotTicketApi : ApiBaseWithSessionCheck
    {
        /// <summary>
        /// Static and writable, so any change affects every instance. For example, machine 7 gives
        /// "ticket/7".
        /// </summary>
        public static string TicketEndpointPattern = "ticket/{0}"; //machine id
        /// <summary>
        /// With machine 7 and ticket "abc", this gives "ticket/7/abc".
        /// </summary>
        public static string ExtendTicketEndpointPattern = "ticket/{0}/{1}"; //machine id + ticket-id
        
        private readonly IGameSession _gameSession;
        
        /// <summary>
        /// The base receives an EmptyServerCommunicator tagged with
        /// ServerType.ShareableServicesApi. CreatePostCall and CreateExtendCall use it as the
        /// target of every address they build.
        /// </summary>
        public SharedSlotTicketApi(IRequestConveyorWithSessionCheck requestConveyor, IGameSession gameSession) : base(requestConveyor, new EmptyServerCommunicator(ServerType.ShareableServicesApi))
        {
            _gameSession = gameSession;
        }

        public Task<SharedSlotTicketDto> GetTicket(int machineId)
        {
            var rpcMethod = string.Format(TicketEndpointPattern, machineId);
            var call = CreatePostCall(rpcMethod);

            // The payload factory yields a bare object and there is no query, so all the request
            // carries is the route and the session headers. It is sent form-urlencoded.
            return RequestConveyor.MakeRequestAsync<SharedSlotTicketDto>(call, () => new object(), createQuery: null, contentType: "application/x-www-form-urlencoded");
        }

        public Task ExtendTicket(int machineId, string ticketId)
        {
            var rpcMethod = string.Format(ExtendTicketEndpointPattern, machineId, ticketId);
            var call = CreateExtendCall(rpcMethod);

            // The response is typed as object, and the address is built with WithExpectNullData,
            // so callers only await completion. This request is sent as JSON rather than
            // form-urlencoded.
            return RequestConveyor.MakeRequestAsync<object>(call, () => new object(), createQuery: null, contentType: "application/json");
        }
        
        private RpcAddress CreatePostCall(string rpcMethod)
        {
            // This differs from CreateExtendCall only in the final flag,
            // WithExpectNonSuccessStatusCode instead of WithExpectNullData. Both disable caching.
            return new RpcAddress(ServerCommunicator, rpcMethod, global::ApiCommunication.Network.RequestPlacement.Body, global::Core.Http.HttpMethod.Post, CreateHeaders()).WithNoCache().WithExpectNonSuccessStatusCode();
        }
        
        private RpcAddress CreateExtendCall(string rpcMethod)
        {
            return new RpcAddress(ServerCommunicator, rpcMethod, global::ApiCommunication.Network.RequestPlacement.Body, global::Core.Http.HttpMethod.Post, CreateHeaders()).WithNoCache().WithExpectNullData();
        }
        
        /// <summary>
        /// Built anew for each address, so every request carries the session's current user id and
        /// session id.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> CreateHeaders()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                { "session-user_id", _gameSession.SessionInfo.userDbId.ToString() },
                { "session-session_id", _gameSession.SessionInfo.sessionId },
            };
        }
    }
}
