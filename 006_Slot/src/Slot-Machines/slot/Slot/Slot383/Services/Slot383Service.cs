/*
 * Wraps this game's server API. Starting a game also fetches the bet list and attaches it to the
 * response. A paid spin first exchanges the bet amount for a bet token that is sent with the
 * request. A free spin needs only the request id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Slot.Slot.Slot383.Api;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot383.Services;

public class Slot383Service : ISlot383Service
{
    private readonly ISlot383MaasApi _maasApi;
    private readonly IMaasBetService _betService;

    public Slot383Service(ISlot383MaasApi maasApi, IMaasBetService betService)
    {
        _maasApi = maasApi;
        _betService = betService;
    }
    
    public async Task<Slot383MaasStartGameResponse> StartGameAsync()
    {
        var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);
        // The bets are fetched only after the start-game call returns, so the two calls run one
        // after the other.
        var bets = await _betService.GetBetsWithCacheAsync(false);
        startGame.Bets = bets;
        return startGame;
    }

    public async Task<Slot383MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
    {
        var token = await _betService.GetBetTokenAsync(spinBet);
        return await _maasApi
            .SpinAsync(token, requestGuid);
    }

    public async Task<Slot383MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
    {
        return await _maasApi.FreeSpinAsync(requestGuid);
    }
}
