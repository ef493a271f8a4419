/*
 * Gets joker chest info for the current user and posts a chosen reward to the joker chest server
 * type. The info address is rebuilt on every call from the user id in the injected game session,
 * so the session must hold SessionInfo by the time of the call. The reward address is fixed in the
 * constructor.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.JokerService;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class JokerServiceApi : ApiBaseWithSessionCheck, IJokerServiceApi
    {
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Not readonly: each GetJokerChestInfoAsync call overwrites it, so it only holds the
        /// address of the latest call.
        /// </summary>
        private RpcAddress _jokerChestInfo;
        private readonly RpcAddress _jokerChestReward;

        public JokerServiceApi(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.JokerChest))
        {
            _gameSession = gameSession;
            _jokerChestReward = CreateAddressPost("reward");
        }

        public Task<JokerServiceInfoResponse> GetJokerChestInfoAsync()
        {
            _jokerChestInfo = CreateAddressGet($"info/{_gameSession.SessionInfo.userDbId}");

            return RequestConveyor.MakeRequestAsync<JokerServiceInfoResponse>(
                _jokerChestInfo,
                () => new object()
            );
        }

        public Task<JokerServiceRewardResponse> PostJokerChestRewardAsync(int setId, string jokerId)
        {
            return RequestConveyor.MakeRequestAsync<JokerServiceRewardResponse>(
                _jokerChestReward,
                () => new JokerServiceRewardRequest
                {
                    pickedItemId = setId,
                    jokerId = jokerId
                }
            );
        }
    }
}
