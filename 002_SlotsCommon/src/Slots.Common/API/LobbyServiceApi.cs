/*
 * Lobby calls to the UserInfo server: the game list for the current client type, an app-rating
 * action, and admin changes to the user's level and balance. Unlike the other APIs here, it uses a
 * BaseServerCommunicator. The games address depends on the session's client type, so it is rebuilt
 * when that type changes. The admin calls take the user id from the session at call time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.RequestConveyor;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class LobbyServiceApi: ApiBaseWithSessionCheck, ILobbyServiceApi
    {
        private readonly IGameSession _gameSession;
        private readonly ILantavexDeviceInfo _deviceInfo;

        private RpcAddress _gamesInfoAddress;
        private readonly RpcAddress _rateUsAddress;

        /// <summary>
        /// Computed on every read, so it reflects the session's client type at that moment; client
        /// type 3 gives "client-types/3/game-types".
        /// </summary>
        private string GamesInfoUrl => $"client-types/{(int)_gameSession.ClientType}/game-types";

        public LobbyServiceApi(IGameSession gameSession, 
            IRequestConveyorWithSessionCheck requestConveyor, 
            ILantavexDeviceInfo deviceInfo) : base(requestConveyor, new BaseServerCommunicator(ServerType.UserInfo))
        {
            _gameSession = gameSession;
            _deviceInfo = deviceInfo;

            // This first build uses the client type at construction time, which may change before
            // the first request.
            _gamesInfoAddress = CreateAddressGet(GamesInfoUrl);
            
            _rateUsAddress = CreateAddressPost("rate-status");
        }

        public async Task<GetGamesInfoResponse> GetGamesInfoAsync()
        {
            // Rebuilds the address only when its stored RpcMethod no longer matches the URL for
            // the current client type, so the list is requested for the right client.
            if (_gamesInfoAddress.RpcMethod != GamesInfoUrl)
            {
                _gamesInfoAddress = CreateAddressGet(GamesInfoUrl);
            }
            
            // The server returns a bare list of game types, which is wrapped into
            // GetGamesInfoResponse below. The app version is sent with the request.
            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<List<GameType>>(_gamesInfoAddress, () => new GamesInfoRequest
            {
                mobileClientVersion = _deviceInfo.ApplicationVersion
            }).ConfigureAwait(false);

            return new GetGamesInfoResponse
            {
                games = response
            };
        }

        public Task RateAppAsync(Model.LobbyService.RateAction action)
        {
            // Posted form-encoded, with the action turned into text by its String() extension.
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<object>(_rateUsAddress, () => new Model.LobbyService.RateRequest
            {
                ratesActionType = action.String()
            }, contentType: FormEncodedAttribute.DefaultContentType);
        }

        public Task ChangeUserLevelAsync(int delta)
        {
            // Uses MakeRequestAsync, not the wrap-exception variant used above, so failures
            // surface as the conveyor raises them. The user id is sent as a string.
            return RequestConveyor.MakeRequestAsync<Model.LobbyService.UpdateLevelResponse>(CreateAddressPostWithQueryString("admin/user/level"), () => new Model.LobbyService.UpdateLevelRequest()
            {
                delta = delta,
                userId = _gameSession.SessionInfo.userDbId.ToString(),
            }, contentType: FormEncodedAttribute.DefaultContentType);
        }

        public Task ChangeUserBalanceAsync(long delta)
        {
            // Balance delta is a long, unlike the int level delta, and the response is ignored as
            // object.
            return RequestConveyor.MakeRequestAsync<object>(CreateAddressPostWithQueryString("admin/user/balance"), () => new Model.LobbyService.UpdateBalanceRequest()
            {
                delta = delta,
                userId = _gameSession.SessionInfo.userDbId.ToString(),
            }, contentType: FormEncodedAttribute.DefaultContentType);
        }
    }
}
