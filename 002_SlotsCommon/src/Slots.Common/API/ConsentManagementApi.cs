/*
 * Asks the consent management server whether the current session needs consent, using the
 * analytics request conveyor rather than a session-checked one. Any AppException is reduced to a
 * false answer.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class ConsentManagementApi : ApiBase, IConsentManagementApi
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyorWithAnalytics _requestConveyor;

        public ConsentManagementApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) : base(
            new EmptyServerCommunicator(ServerType.ConsentManagement))
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public async Task<bool> GetConsentRequired()
        {
            try
            {
                // The address is built on each call because it embeds the game session's current
                // session id in the query string.
                var rpcAddress = CreateAddressGet("consent_required?sessionId=" + _gameSession.SessionInfo.sessionId);
                var apiResponse = await _requestConveyor.MakeRequestAsync<ConsentRequiredResponse>(rpcAddress, 
                    () => new { }, 
                    JsonConvert.SerializeObject,
                    "application/json");
                return apiResponse.ConsentRequired;
            }
            catch (AppException)
            {
                // Only AppException and its subtypes end up here. Other exceptions, such as one
                // from a null session info, propagate to the caller.
                return false;
            }
        }
        
        internal class ConsentRequiredResponse
        {
            public bool ConsentRequired { get; set; }
        }
    }
}
