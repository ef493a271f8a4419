/*
 * Sends two requests to the MaasMachine server, one asking whether a machine contains a feature
 * and one activating a reward on a machine. Each method builds its address per call and gives the
 * conveyor a body factory, Newtonsoft JSON serialization and a JSON content type. The caller's
 * token is attached to the returned task through WithCancellation rather than passed to the
 * conveyor.
 */
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Machine.Rewards;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using static Slots.Common.Helpers.TaskHelpers;

namespace Slots.Common.API
{
    public class MaasMachineFeaturesApi: ApiBaseWithSessionCheck, IMaasMachineFeaturesApi
    {
        public MaasMachineFeaturesApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        { }

        public Task<ActiveRewardsPresentedResponse> IsGameContainsFeatureAsync(int machineId, CancellationToken token)
        {
            // This is a GET address, yet a body factory is also supplied, so the machine id
            // appears both in the path and in the request body.
            var address = CreateAddressGet($"{machineId}/containsFeature");
            var response = RequestConveyor.MakeRequestAsync<ActiveRewardsPresentedResponse>(address, 
                () => CreateRequestBody(machineId), 
                JsonConvert.SerializeObject,
                "application/json");

            return response.WithCancellation(token);
            
            // Local function used by the body factory lambda, so the request object is only built
            // when the conveyor calls that factory.
            ActiveRewardsPresentedRequest CreateRequestBody(int id)
            {
                return new ActiveRewardsPresentedRequest { machineId = id };
            }
        }

        public Task<ActivateRewardResponse> ActivateRewardAsync(int machineId, string rewardId, CancellationToken token)
        {
            // Here the machine id goes only in the path and the reward id only in the body, for
            // example machine 7 gives "7/reward/activate".
            var address = CreateAddressPost($"{machineId}/reward/activate");
            var response = RequestConveyor.MakeRequestAsync<ActivateRewardResponse>(address, 
                () => CreateRequestBody(rewardId),
                JsonConvert.SerializeObject,
                "application/json");
            
            return response.WithCancellation(token);

            ActivateRewardRequest CreateRequestBody(string id)
            {
                return new ActivateRewardRequest { rewardId = id };
            }
        }
    }
}
