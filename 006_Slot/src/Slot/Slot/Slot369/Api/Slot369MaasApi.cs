/*
 * Sends the Slot369 machine requests (start game, spin, free spin, respin and mini game) as POSTs
 * through the session-checking request conveyor. Every endpoint address is built once in the
 * constructor by appending an action name to the current slot id. Start game sends an empty
 * form-encoded body. Every other call JSON-serialises a small request that carries the request
 * GUID. Spin also carries the bet token, plus fast-spin tracking data when the shared data storage
 * says that feature is on.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Slot.Slot.Slot369.Api
{
    /// <summary>
    /// The base class gets an EmptyServerCommunicator for the MaasMachine server type. All calls
    /// here go through RequestConveyor, not through that communicator.
    /// </summary>
    public class Slot369MaasApi : ApiBaseWithSessionCheck, ISlot369MaasApi
    {
        private readonly RpcAddress _startGame;
        private readonly RpcAddress _spin;
        private readonly RpcAddress _freeSpin;
        private readonly RpcAddress _reSpin;
        private readonly RpcAddress _minigame;
        private readonly ISlotSharedDataStorage _sharedDataStorage;


        public Slot369MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage, ISlotSharedDataStorage sharedDataStorage) : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _sharedDataStorage = sharedDataStorage;

            // The slot id is read only here, so the addresses stay fixed for the life of this
            // instance. For slot id X the paths are "X/startGame", "X/spin", "X/freeSpin",
            // "X/reSpin" and "X/miniGame".
            _startGame = CreateAddressPost(String.Format("{0}/startGame", slotIdStorage.CurrentSlotId));
            _spin      = CreateAddressPost(String.Format("{0}/spin",      slotIdStorage.CurrentSlotId));
            _freeSpin  = CreateAddressPost(String.Format("{0}/freeSpin",  slotIdStorage.CurrentSlotId));
            _reSpin    = CreateAddressPost(String.Format("{0}/reSpin",    slotIdStorage.CurrentSlotId));
            _minigame  = CreateAddressPost(String.Format("{0}/miniGame",  slotIdStorage.CurrentSlotId));
        }

        public async Task<Slot369MaasStartGameResponse> StartGameAsync()
        {
            // This is the only call that passes a null serializer and the form-urlencoded content
            // type. Its body factory returns an empty object.
            return await RequestConveyor.MakeRequestAsync<Slot369MaasStartGameResponse>(_startGame, () => new object(), null, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Mini game and respin both send a DefaultMaasSpinRequest that sets only requestGUID.
        /// </summary>
        public Task<Slot369MaasMinigameResponse> MiniGameAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot369MaasMinigameResponse>(_minigame, () => new DefaultMaasSpinRequest
            {
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot369MaasReSpinResponse> ReSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot369MaasReSpinResponse>(_reSpin, () => new DefaultMaasSpinRequest
            {
                requestGUID = requestGuid,
            }, JsonConvert.SerializeObject, "application/json");
        }

        public Task<Slot369MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
        {
            // ContainsTag is checked first, so Get is reached only when the tag exists. The flag
            // is read when SpinAsync is called, not when the body lambda runs.
            bool isFastSpinFeatureEnabled =
                _sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") &&
                _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled");
            
            // When fast spin is off, trackingData is null. When it is on, the dictionary holds one
            // entry, FastSpin set to true.
            return RequestConveyor.MakeRequestAsync<Slot369MaasSpinResponse>(_spin, () => new TrackableMaasSpinRequest()
            {
                betToken = betToken, 
                requestGUID = requestGuid,
                trackingData = isFastSpinFeatureEnabled
                    ? new System.Collections.Generic.Dictionary<TrackingDataType, object>
                        { { TrackingDataType.FastSpin, true } }
                    : null
            }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// Free spin is the only call that sends the base request type, DefaultMaasSpinRequestBase,
        /// with only the GUID set.
        /// </summary>
        public Task<Slot369MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
        {
            return RequestConveyor.MakeRequestAsync<Slot369MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase
            {
                requestGUID = requestGuid
            }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
