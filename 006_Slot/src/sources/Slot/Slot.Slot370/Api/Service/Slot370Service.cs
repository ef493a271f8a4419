/*
 * Turns game actions into calls on the game's server API, adding the bet and request-guid handling
 * those calls need. Start game fetches the start response and then attaches the bet list from the
 * bet service. A paid spin first exchanges the bet amount for a bet token. A free spin passes only
 * the caller's guid. The bonus game makes its own guid under the "playBonusGame" key.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot370.Api.Services
{
   public class Slot370Service : ISlot370Service
   {
      private readonly IMaasBetService _betService;
      private readonly IRequestGuidManager _requestGuidManager;
      private readonly ISlot370MaasApi _maasApi;

      public Slot370Service(IRequestGuidManager requestGuidManager, IMaasBetService betService, ISlot370MaasApi maasApi)
      {
         _requestGuidManager = requestGuidManager;
         _betService = betService;
         _maasApi = maasApi;
      }

      public async Task<Slot370MaasStartGameResponse> StartGameAsync()
      {
         // With ConfigureAwait(false), the rest of the method, including the bet fetch and the
         // assignment, may continue off the caller's synchronization context.
         var response = await _maasApi.StartGameAsync().ConfigureAwait(false);
         var bets = await _betService.GetBetsWithCacheAsync(true);
         // Whatever bet list came in the server response is replaced by the bet service's list.
         response.Bets = bets;
         return response;
      }
      
      public async Task<Slot370MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
      {
         // The server takes a bet token rather than the raw amount, so each paid spin waits on the
         // bet service first.
         string betToken = await _betService.GetBetTokenAsync(spinBet);
         return await _maasApi.SpinAsync(betToken, requestGuid);
      }

      public async Task<Slot370MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
      {
         return await _maasApi.FreeSpinAsync(requestGuid);
      }

      public async Task<Slot370MaasMinigameResponse> MiniGameAsync()
      {
         // Clearing first keeps GetOrCreate from handing back a guid stored under this key by an
         // earlier bonus-game call.
         _requestGuidManager.Clear("playBonusGame");
         var requestGuid = _requestGuidManager.GetOrCreate("playBonusGame");
         return await _maasApi.MiniGameAsync(requestGuid.ToString());
      }
   }
}
