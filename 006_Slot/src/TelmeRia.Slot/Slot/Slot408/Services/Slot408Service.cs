/*
 * Calls the slot's server API and adds bet handling on top. Starting a game fetches the game state
 * and then replaces its bet list with freshly loaded bets. A spin first exchanges the chosen bet
 * amount for a bet token. A free spin needs only the request id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using Slot408SpinResponse = TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin.Slot408MaasSpinResponse;

namespace TelmeRia.Slot.Slot.Slot408.Services;

public class Slot408Service : ISlot408Service
{
    private readonly Api.ISlot408MaasApi _maasApi;
    private readonly IMaasBetService _betService;

    public Slot408Service(Api.ISlot408MaasApi maasApi, IMaasBetService betService)
    {
        _maasApi = maasApi;
        _betService = betService;
    }

    public async Task<Api.Dto.StartGame.Slot408MaasStartGameResponse> StartGameAsync()
    {
        var startGame = await _maasApi.StartGameAsync()
            .ConfigureAwait(false);
        
        // Forces a reload past the bet cache, so the start response carries the current bets.
        var bets = await _betService.GetBetsWithCacheAsync(forceUpdate: true);
        startGame.Bets = bets;
        return startGame;
    }

    public async Task<Slot408SpinResponse> SpinAsync(long spinBet, string requestGuid)
    {
        // The spin request sends the token obtained from the bet service, not the raw bet amount.
        var betToken = await _betService.GetBetTokenAsync(spinBet);

        return await _maasApi.SpinAsync(betToken, requestGuid);
    }

    public async Task<Api.Dto.FreeSpins.Slot408MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
    {
        return await _maasApi.FreeSpinAsync(requestGuid);
    }
}
