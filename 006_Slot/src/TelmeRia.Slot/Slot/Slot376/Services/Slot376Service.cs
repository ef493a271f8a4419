/*
 * Wraps the slot's server API: start game replaces the server's bet list with the bet service's
 * cached bets, spin records the chosen bet and trades it for a bet token before calling the API,
 * and free spin forwards only the request id.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot376.Api;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot376.Services;

public class Slot376Service : ISlot376Service
{
    private readonly ISlot376MaasApi _maasApi;
    private readonly IMaasBetService _betService;
    private readonly LastPlayedBetStorage _lastPlayedBetStorage;
    
    public Slot376Service(ISlot376MaasApi maasApi, IMaasBetService betService,LastPlayedBetStorage lastPlayedBetStorage)
    {
        _maasApi = maasApi;
        _betService = betService;
        _lastPlayedBetStorage = lastPlayedBetStorage;
    }
    public async Task<Slot376MaasStartGameResponse> StartGameAsync()
    {
        var startGame = await _maasApi.StartGameAsync().ConfigureAwait(false);
        var bet = await _betService.GetBetsWithCacheAsync(true);
        // The bet list returned by the start-game call is overwritten by the bet service's list.
        startGame.Bets=bet;
        return startGame;
    }

    public async Task<Slot376MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
    {
        // The bet is stored before the token request, so it stays recorded even if that request or
        // the spin fails.
        _lastPlayedBetStorage.LastPlayedBet = spinBet;
        var token = await _betService.GetBetTokenAsync(spinBet);
        return await _maasApi.SpinAsync(token, requestGuid);
    }

    /// <summary>
    /// Free spins send no bet or token, only the request id.
    /// </summary>
    public async Task<Slot376MaasFreeSpinResponse> FreeSpinAsync( string requestGuid)
    {
        return await _maasApi.FreeSpinAsync(requestGuid);
    }
}
