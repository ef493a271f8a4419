/*
 * Sends the startGame, spin and freeSpin requests through the session-checking request conveyor to
 * POST addresses built from the current slot id. The addresses are fixed at construction, so a
 * later slot id change is not picked up. Spin chooses between a plain and a tracked request body
 * based on a flag in the shared data storage, and spin and freeSpin bodies are serialized with
 * Json.NET.
 */
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot408.Api
{
    public class Slot408MaasApi : ApiBaseWithSessionCheck, ISlot408MaasApi
    {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        public Slot408MaasApi(IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage) : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _sharedDataStorage = sharedDataStorage;
            // Each address is the current slot id followed by the action; for example, slot id 408
            // gives "408/startGame".
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
        }

        /// <summary>
        /// Start game posts an empty object as form-urlencoded content, while spin and freeSpin
        /// pass JsonConvert.SerializeObject as the serializer.
        /// </summary>
        public async Task<Slot408MaasStartGameResponse> StartGameAsync() =>
            await RequestConveyor.MakeRequestAsync<Slot408MaasStartGameResponse>(_startGame, () => new object(), contentType: "application/x-www-form-urlencoded");

        public Task<Slot408MaasSpinResponse> SpinAsync(string betToken,
              string requestGuid)
        {
            // Fast spin applies only when the tag exists and its stored bool is true. Because the
            // && short-circuits, a missing tag leads straight to the default request without
            // calling Get.
            if (!(_sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled")
                && _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled")))
            {
                return RequestConveyor.MakeRequestAsync<Slot408MaasSpinResponse>(_spin, () => new DefaultMaasSpinRequest()
                {
                    betToken = betToken,
                    requestGUID = requestGuid,
                }, JsonConvert.SerializeObject);
            }
            else
            {
                // The tracked request carries the same bet token and GUID plus a trackingData map
                // with a single FastSpin entry set to true.
                return RequestConveyor.MakeRequestAsync<Slot408MaasSpinResponse>(_spin, () => new TrackableMaasSpinRequest()
                {
                    betToken = betToken,
                    requestGUID = requestGuid,
                    trackingData = new Dictionary<TrackingDataType, object>()
                {
                    {TrackingDataType.FastSpin, true}
                },
                }, JsonConvert.SerializeObject);
            }
        }

        /// <summary>
        /// Free spin sends only the request GUID, using the base request type, which has no bet
        /// token.
        /// </summary>
        public Task<Slot408MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
            => RequestConveyor.MakeRequestAsync<Slot408MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase()
            {
                requestGUID = requestGuid,
            }, JsonConvert.SerializeObject);
    }
}
