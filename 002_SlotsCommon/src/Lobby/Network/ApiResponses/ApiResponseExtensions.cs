/*
 * Turns three kinds of server reply into a ClientResponse. An error travels as the service
 * message's code and description, and both error types give a null result.
 */
using Monosyne;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Contests;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Lobby.Model.DepositBox;
using Slots.Common.Lobby.Model.DOS;
using Slots.Common.Plugin.Model;
using Slots.Common.Network.ApiResponses;
using Slots.Common.Network.Amf;
using XLog;

namespace Slots.Common.Network.Amf
{
    public static class ApiResponseExtensions
    {
        /// <summary>
        /// This reply has no code of its own, so it is reported with errorCode -1 and its cause as
        /// the description.
        /// </summary>
        public static ClientResponse ToClientResponse(this ErrorResponse serverError)
        {
            return new ClientResponse
            {
                result = null,
                service = new ServiceMessage 
                { 
                    errorCode = -1,
                    errorDescription = serverError.cause
                }
            };
        }

        public static ClientResponse ToClientResponse(this ServerError serverError)
        {
            return new ClientResponse
            {
                result = null,
                service = new ServiceMessage
                {
                    errorCode = serverError.errorCode,
                    errorDescription = serverError.errorDescription
                }
            };
        }

        public static ClientResponse ToClientResponse(this ContestReponseEntity response)
        {
            var clientResponse = new ClientResponse {result = response.result};

            // A resultCode of 0 leaves service unset. Any other code is raised by 10000, so 3
            // becomes 10003, and the description states the original code. The result is copied in
            // either case.
            if(response.resultCode != 0)
            {
                clientResponse.service = new ServiceMessage
                {
                    errorCode = response.resultCode + 10000,
                    errorDescription = string.Format("Contest error: {0}. Keep in mind that actual result code is 10000 less.", response.resultCode)
                };
            }

            return clientResponse;
        }
    }
}
