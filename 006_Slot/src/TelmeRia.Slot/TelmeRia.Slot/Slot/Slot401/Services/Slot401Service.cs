/*
 * Forwards game requests to the Slot401 MAAS API and adds bet handling where it is needed. Game
 * start merges the cached bet list from the bet service into the API response, and a spin first
 * turns the bet amount into a bet token. Free spins and re-spins pass only the request id.
 */
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot401.Api;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot401.Services;

public class Slot401Service : ISlot401Service
{
    private readonly ISlot401MaasApi _maasApi;
    private readonly IMaasBetService _betService;

    public Slot401Service(ISlot401MaasApi maasApi, IMaasBetService betService)
    {
        _maasApi = maasApi;
        _betService = betService;
    }

    public async Task<Slot401MaasStartGameResponse> StartGameAsync()
    {
        var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);
        // Any Bets the start response already held are overwritten with the list from the bet
        // service.
        var bet = await _betService.GetBetsWithCacheAsync(true);

        startGame.Bets = bet;

        return startGame;
    }

    public async Task<Slot401MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
    {
        // The token has to be fetched before the spin, because the API takes the token rather than
        // the bet amount.
        var token = await _betService.GetBetTokenAsync(spinBet);
        return await _maasApi.SpinAsync(token, requestGuid);
    }

    public async Task<Slot401MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
    {
        return await _maasApi.FreeSpinAsync(requestGuid);
    }
    public async Task<Slot401MaasReSpinResponse> ReSpinAsync(string requestGuid)
    {
        return await _maasApi.ReSpinAsync(requestGuid);
    }
}
