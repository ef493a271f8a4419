/*
 * Talks to the monster mini game service with two GET reads, for progress and state, and one POST
 * for a spin. All three addresses are built once in the constructor. Every call sends an empty
 * body with the form content type and no custom serializer. The class implements no interface
 * beyond its base.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.MonsterMiniGame;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MonsterMiniGameApi : ApiBaseWithSessionCheck
    {
        private readonly RpcAddress _progressMiniGameAddress;
        private readonly RpcAddress _shotMiniGameAddress;
        private readonly RpcAddress _monsterMiniGameStateAddress;

        public MonsterMiniGameApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.MonsterMiniGame))
        {
            // The GET paths keep a trailing slash while "spin" has none. They are passed to
            // CreateAddressGet exactly as written.
            _progressMiniGameAddress = CreateAddressGet("progress/");
            _monsterMiniGameStateAddress = CreateAddressGet("game/state/");
            _shotMiniGameAddress = CreateAddressPost("spin");
        }

        public Task<MonsterMiniGameProgressResponse> GetProgressMonsterMiniGame()
        {
            return RequestConveyor.MakeRequestAsync<MonsterMiniGameProgressResponse>(_progressMiniGameAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<MonsterMiniGameStateResponse> GetMonsterMiniGameState()
        {
            return RequestConveyor.MakeRequestAsync<MonsterMiniGameStateResponse>(_monsterMiniGameStateAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// Posts to the "spin" address, which the method name calls a shot.
        /// </summary>
        public Task<MonsterMiniGameSpinResponse> ShotMonsterMiniGame()
        {
            return RequestConveyor.MakeRequestAsync<MonsterMiniGameSpinResponse>(_shotMiniGameAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
