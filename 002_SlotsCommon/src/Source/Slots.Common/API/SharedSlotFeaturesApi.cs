/*
 * Asks the MachineRewards server whether a given machine has an active shared feature. The machine
 * id goes both into the path and into an ActiveRewardsPresentedRequest body serialized with
 * JsonConvert.SerializeObject. Because the address embeds that id, it is rebuilt on each call.
 */
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Utils;
using Slots.Common.Helpers;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Machine.Rewards;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class SharedSlotFeaturesApi : ApiBaseWithSessionCheck, ISharedSlotFeaturesApi
    {
        public SharedSlotFeaturesApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.MachineRewards))
        {
        }

        public Task<SharedSlotActiveFeatureResponse> SlotHasActiveFeatureAsync(int machineId, CancellationToken token)
        {
            var address = CreateAddressGet($"external/{machineId}/hasActiveFeature");

            // The token is not given to MakeRequestAsync; instead the returned task is passed
            // through WithCancellation with the caller's token.
            return RequestConveyor
                .MakeRequestAsync<SharedSlotActiveFeatureResponse>(address,
                    () => new ActiveRewardsPresentedRequest
                    {
                        machineId = machineId
                    }, JsonConvert.SerializeObject)
                .WithCancellation(token);
        }
    }
}
