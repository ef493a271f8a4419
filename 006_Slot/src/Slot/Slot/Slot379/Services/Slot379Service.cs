/*
 * Wraps the game-server API client for this slot, adding bet data and request identifiers around
 * its calls. StartGameAsync fetches the start-game response and then attaches the bet list, and
 * SpinAsync turns the bet amount into a bet token before spinning. Free spins pass the caller's
 * request guid straight through, while the two album calls build their own guid under a fixed key
 * on every call.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot379.Api;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model;

namespace TelmeRia.Slot.Slot.Slot379.Services
{
	public class Slot379Service : ISlot379Service
	{
		private readonly ISlot379MaasApi _maasApi;

		private readonly IMaasBetService _betService;

		private readonly IRequestGuidManager _requestGuidManager;

		public Slot379Service(ISlot379MaasApi maasApi, IMaasBetService betService, IRequestGuidManager requestGuidManager)
		{
			_maasApi = maasApi;
			_betService = betService;
			_requestGuidManager = requestGuidManager;
		}

		public async Task<Slot379MaasStartGameResponse> StartGameAsync()
		{
			Slot379MaasStartGameResponse slot379MaasStartGameResponse = await _maasApi.StartGameAsync().ConfigureAwait(continueOnCapturedContext: false);
			MaasBetDto maasBetDto = await _betService.GetBetsWithCacheAsync(true);
			// The bets overwrite whatever Bets value the API response carried, so callers always
			// see the bet service's list.
			slot379MaasStartGameResponse.Bets = maasBetDto;
			return slot379MaasStartGameResponse;
		}

		public async Task<Slot379MaasSpinResponse> SpinAsync(long spinBet, string requestGuid)
		{
			// The API spins with a token, not the raw amount, so the token is fetched first and
			// the two awaits run one after the other on every spin.
			string betToken = await _betService.GetBetTokenAsync(spinBet);
			return await _maasApi.SpinAsync(betToken, requestGuid);
		}

		public async Task<Slot379MaasFreeSpinResponse> FreeSpinAsync(string requestGuid)
		{
			return await _maasApi.FreeSpinAsync(requestGuid);
		}

		public Task<Slot379AlbumResponse> AlbumGetAsync()
		{
			// The key is cleared before GetOrCreate on each call; reversing the two steps would
			// clear the guid just created.
			_requestGuidManager.Clear("album");
			string requestGuid = _requestGuidManager.GetOrCreate("album").ToString();
			return _maasApi.AlbumGetAsync(requestGuid);
		}

		public Task<Slot379AlbumPickResponse> AlbumPickAsync(int index, int page)
		{
			// Uses its own key, separate from "album", so the two album requests do not share a
			// guid.
			_requestGuidManager.Clear("albumPick");
			string requestGuid = _requestGuidManager.GetOrCreate("albumPick").ToString();
			return _maasApi.AlbumPickAsync(index, page, requestGuid);
		}
	}
}
