/*
 * Sends the game's four server requests (start game, spin, free spin and bonus game) through a
 * request conveyor that checks the session. Each request is a POST to an address built once in the
 * constructor from the current slot id plus a route suffix. Spin, free spin and bonus game build
 * their body lazily through a factory and serialize it with Newtonsoft JSON. Start game sends an
 * empty object with no serializer given. The spin request also adds a fast-spin tracking flag when
 * the shared data storage enables it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slot370MaasSpinModel = TelmeRia.Slot.Slot.Slot370.Api.Models.Spin.Slot370MaasSpinModel;
using Slot370MaasStartGameModel = TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame.Slot370MaasStartGameModel;
using TrackingDataType = TelmeRia.Shared.Maas.Api.Dto.TrackingDataType;


namespace TelmeRia.Slot.Slot.Slot370.Api
{
   public class Slot370MaasApi : ApiBaseWithSessionCheck, ISlot370MaasApi
   {
      private readonly RpcAddress _freeSpin;
      private readonly RpcAddress _miniGame;
      private readonly RpcAddress _spin;
      private readonly RpcAddress _startGame;
      private readonly ISlotSharedDataStorage _sharedDataStorage;

      public Slot370MaasApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage, ISlotSharedDataStorage sharedDataStorage)
         : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
      {
         _sharedDataStorage = sharedDataStorage;
         _startGame = CreateAddressPost(slotIdStorage.CurrentSlotId + "/startGame");
         _spin = CreateAddressPost(slotIdStorage.CurrentSlotId + "/spin");
         _freeSpin = CreateAddressPost(slotIdStorage.CurrentSlotId + "/freeSpin");
         _miniGame = CreateAddressPost(slotIdStorage.CurrentSlotId + "/playBonusGame");


      }

      public async Task<Slot370MaasStartGameResponse> StartGameAsync()
      {
         return await RequestConveyor.MakeRequestAsync<Slot370MaasStartGameResponse>(_startGame, () => new object());
      }

      public Task<Slot370MaasSpinResponse> SpinAsync(string betToken, string requestGuid)
      {
         // ContainsTag is checked first so Get is only called for a tag that exists. A missing tag
         // or a false value both send the plain request.
         if (_sharedDataStorage.ContainsTag("IsFastSpinFeatureEnabled") &&
             _sharedDataStorage.Get<bool>("IsFastSpinFeatureEnabled"))
         {
            return RequestConveyor.MakeRequestAsync<Slot370MaasSpinResponse>(_spin, () =>
            {
               // Same bet token and guid as the plain request, plus a tracking entry that marks
               // this spin as a fast spin.
               return new TrackableMaasSpinRequest
               {
                  betToken = betToken,
                  requestGUID = requestGuid,
                  trackingData = new Dictionary<TrackingDataType, object>
                  {
                     { TrackingDataType.FastSpin, true }
                  }
               };
            }, JsonConvert.SerializeObject);
         }
         else
         {
            return RequestConveyor.MakeRequestAsync<Slot370MaasSpinResponse>(_spin, () => new DefaultMaasSpinRequest
            {
               betToken = betToken,
               requestGUID = requestGuid,
            }, JsonConvert.SerializeObject);
         }

      }


      public Task<Slot370MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
      {
         // A free spin carries no bet, so the body is the base request with only the guid.
         return RequestConveyor.MakeRequestAsync<Slot370MaasFreeSpinResponse>(_freeSpin, () => new DefaultMaasSpinRequestBase
         {
            requestGUID = requestGuid
         }, JsonConvert.SerializeObject);
      }

      public Task<Slot370MaasMinigameResponse> MiniGameAsync(string requestGuid)
      {
         // The bonus game reuses the spin request type but sets only the guid and leaves the bet
         // token unset.
         return RequestConveyor.MakeRequestAsync<Slot370MaasMinigameResponse>(_miniGame, () => new DefaultMaasSpinRequest
         {
            requestGUID = requestGuid,
         }, JsonConvert.SerializeObject);
      }
   }
}
