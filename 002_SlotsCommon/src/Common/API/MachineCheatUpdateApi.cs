/*
 * Posts a user's saved state for a machine to the MachineCheatUpdate server, either as a per-user
 * save or as a shared save. Each call builds its own address, because the user id comes from the
 * game session at call time and goes into the query string.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Core.Http;

namespace Slots.Common.API
{
    public class MachineCheatUpdateApi: ApiBaseWithSessionCheck, IMachineCheatUpdateApi
    {
        private readonly IGameSession _gameSession;

        public MachineCheatUpdateApi(IRequestConveyorWithSessionCheck requestConveyor,
            IGameSession gameSession)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MachineCheatUpdate))
        {
            // The session is kept rather than its user id, so each request reads the current
            // SessionInfo.
            _gameSession = gameSession;
        }

        public Task UpdateStateAsync(int machineId, string userState)
        {
            var address = new RpcAddress(
                ServerCommunicator, 
                $"user-save/update?userId={_gameSession.SessionInfo.userDbId}&machineId={machineId}",
                RequestPlacement.Body, 
                HttpMethod.Post);

            // The body factory returns an empty object, but the serializer lambda ignores it and
            // returns userState, so the caller's string is sent unchanged as the JSON body.
            return RequestConveyor.MakeRequestAsync<object>(address, () => new { }, _ => userState, "application/json");
        }

        public Task UpdateSharedStateAsync(int machineId, string userState)
        {
            var address = new RpcAddress(
                ServerCommunicator,
                $"user-save/update-shared-save?userId={_gameSession.SessionInfo.userDbId}&machineId={machineId}",
                RequestPlacement.Body, 
                HttpMethod.Post);
            
            return RequestConveyor.MakeRequestAsync<object>(address, () => new { }, _ => userState, "application/json");
        }
    }
}
