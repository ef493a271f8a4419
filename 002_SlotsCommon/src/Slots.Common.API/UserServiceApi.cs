/*
 * Requests a session token from the user service. Unlike the other APIs here, it derives from
 * ApiBase and sends through an analytics request conveyor rather than the session-checking one.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class UserServiceApi : ApiBase, IUserServiceApi
    {
        private readonly IRequestConveyorWithAnalytics _requestConveyor;
        private readonly RpcAddress _getSessionToken;

        public UserServiceApi(IRequestConveyorWithAnalytics requestConveyor) : base(new UserServiceCommunicator(ServerType.UserService))
        {
            _requestConveyor = requestConveyor;
            // The address is built once and marked with WithExpectNullData before it is stored.
            _getSessionToken = CreateAddressPostWithQueryString("getSessionToken.do").WithExpectNullData();
        }

        public Task<SessionTokenResponse> GetSessionToken()
        {
            // The body is an empty object sent with JSON content type and the conveyor's default
            // serialization.
            return _requestConveyor.MakeRequestAsync<SessionTokenResponse>(
                _getSessionToken,
                () => new object(),
                contentType: ContentTypeProvider.Json);
        }
    }
}
