/*
 * Passes this machine's game requests to the maas API and adds bet handling from the bet service.
 * Start-game data is fetched first and then given the cached bet list. A spin turns the numeric
 * bet into a bet token before calling the API. Free spins and re-spins send only the request guid.
 */
namespace TelmeRia.Slot.Slot.Slot354.Services
{
	using System;
	using System.Threading.Tasks;

	using TelmeRia.Slot.Slot.Slot354.Api;
	using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
	using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
	using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;
	using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
	using TelmeRia.Shared.Maas.Services;

	public class Slot354Service
		: ISlot354Service
	{
		private readonly ISlot354MaasApi _maasApi;
		private readonly IMaasBetService _betService;

		public Slot354Service
		(
			ISlot354MaasApi maasApi,
			IMaasBetService betService
		)
		{
			_maasApi = maasApi;
			_betService = betService;
		}

		public async Task<Slot354MaasStartGameResponse> StartGameAsync()
		{
			Slot354MaasStartGameResponse startGame = await _maasApi.GetStartGameAsync().ConfigureAwait(false);
			// Bets are read after the start-game call and replace any Bets the response already
			// carried.
			var bets = await _betService.GetBetsWithCacheAsync(true);
			startGame.Bets = bets;
			return startGame;
		}

		public async Task<Slot354MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
		{
			// The API takes a bet token instead of the raw amount, so the token lookup has to
			// finish before the spin request.
			var spinBetToken = await _betService.GetBetTokenAsync(spinBet);
			return await _maasApi.SpinAsync(spinBetToken, requestGuid);
		}

		/// <summary>
		/// No bet or token is sent here; the request guid alone reaches the API, as with
		/// ReSpinAsync below.
		/// </summary>
		public async Task<Slot354MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
		{
			return await _maasApi.FreeSpinAsync(requestGuid);
		}

		public async Task<Slot354MaasReSpinResponse> ReSpinAsync(string requestGuid)
		{
			return await _maasApi.ReSpinAsync(requestGuid);
		}
	}
}
