/*
 * Sends the three machine calls (start game, spin and free spin) through the session-checking
 * request conveyor and returns the typed replies. The constructor builds each address once, using
 * the slot id current at that moment, so a later change to the slot id does not affect this
 * instance. Spin chooses between a plain request and a tracked request from a shared-data flag,
 * which it reads on every call. Spin and free spin send JSON bodies; start game sends a bare
 * object as form-urlencoded content with no serializer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ApiCommunication.Network;
using TelmeRia.Shared;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;

using Newtonsoft.Json;

using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot361.Api
{
    public class Slot361MaasApi : ApiBaseWithSessionCheck, ISlot361MaasApi
    {
        /// <summary>
        /// Read on each spin to find the fast-spin flag.
        /// </summary>
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;

        public Slot361MaasApi(
            IRequestConveyorWithSessionCheck requestConveyor,
            ICurrentSlotIdStorage slotIdStorage,
            ISlotSharedDataStorage sharedDataStorage) : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _sharedDataStorage = sharedDataStorage;
            // Each address joins the current slot id with the action name, for example
            // "{id}/spin".
            _startGame = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/startGame");
            _spin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/spin");
            _freeSpin = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/freeSpin");
        }

        /// <summary>
        /// The body factory returns an empty object and the serializer argument is null; this is
        /// the only call here that is not sent as JSON.
        /// </summary>
        public async Task<Slot361MaasStartGameResponse> StartGameAsync()
            => await RequestConveyor.MakeRequestAsync<Slot361MaasStartGameResponse>(_startGame,
                () => new object(), null, "application/x-www-form-urlencoded");

        public Task<Slot361MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // The tag is checked before Get is called, so a missing flag reads as false and the
            // plain request is sent.
            var isFastSpinEnabled = _sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") &&
                                    _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled");

            if (isFastSpinEnabled)
            {
                // The tracked request carries the same bet token and GUID and adds trackingData
                // with FastSpin set to true.
                return RequestConveyor.MakeRequestAsync<Slot361MaasSpinResponse>(_spin,
                    () => new TrackableMaasSpinRequest
                    {
                        betToken = betToken,
                        requestGUID = requestGuid,
                        trackingData = new Dictionary<TrackingDataType, object>
                        {
                            { TrackingDataType.FastSpin, true },
                        }
                    },
                    JsonConvert.SerializeObject, "application/json");
            }
            
            // Default path: only the bet token and the request GUID are sent.
            return RequestConveyor.MakeRequestAsync<Slot361MaasSpinResponse>(_spin,
                () => new DefaultMaasSpinRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid
                },
                JsonConvert.SerializeObject, "application/json");
        }
        
        /// <summary>
        /// Free spin sends only the request GUID, with no bet token, to the freeSpin address.
        /// </summary>
        public Task<Slot361MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
            => RequestConveyor.MakeRequestAsync<Slot361MaasFreeSpinResponse>(_freeSpin,
                () => new DefaultMaasSpinRequestBase
                {
                    requestGUID = requestGuid
                },
                requestBody => JsonConvert.SerializeObject(requestBody), "application/json");
    }
}
