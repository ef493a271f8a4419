/*
 * Fetches user info from a path keyed by the session's client type. The cached address is rebuilt
 * whenever the client type has changed since the address was last built.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class UserInfoApi : ApiBaseWithSessionCheck, IUserInfoApi
    {
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Recomputed on every read, e.g. a client type whose value is 3 gives
        /// "client-types/3/user-info".
        /// </summary>
        private string UserInfoUrl => $"client-types/{(int)_gameSession.ClientType}/user-info";

        private RpcAddress _userInfoAddress;

        public UserInfoApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.UserInfo))
        {
            _gameSession = gameSession;
            _userInfoAddress = CreateAddressGet(UserInfoUrl);
        }

        public Task<GetUserInfoResponse> GetUserInfoAsync()
        {
            // Comparing the cached address's method with a freshly built URL detects a changed
            // ClientType. When they match, the cached address is reused.
            if (_userInfoAddress.RpcMethod != UserInfoUrl)
            {
                _userInfoAddress = CreateAddressGet(UserInfoUrl);
            }

            // Uses the conveyor variant that wraps exceptions, unlike the plain MakeRequestAsync
            // used by the other APIs here.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<GetUserInfoResponse>(_userInfoAddress, () => new { }, contentType: ContentTypeProvider.UrlEncoded);
        }
    }
}
