/*
 * Supplies the scatter-game selection for VellaTix, choosing the data source from the pending
 * route in IRequestRouteService. The free-spin wheel routes read a play response stored earlier in
 * shared storage. The multiplier bonus route calls the remote API and then pushes the route that
 * the API returns. Both paths build a FreeSpin GameSelected and write the awarded free-spin count
 * into the current SpinResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.VellaTix.Api;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using Core;
using Slots.Common;

namespace TelmeRia.Slot.Slot.VellaTix
{
	public class VellaTixScatterGameDataProvider : ISlot277ScatterGameDataProvider
	{
		private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
		private readonly IRequestRouteService _nextRouteProvider;
		private readonly IVellaTixApi _maasApi;
		private readonly IEventAggregator _eventAggregator;
		private readonly ISlotSharedDataStorage _responseStorage;

		public VellaTixScatterGameDataProvider(
			IResponseProvider<SpinResponse> spinResponseProvider,
			IRequestRouteService requestRouteService,
			IVellaTixApi maasApi,
			IEventAggregator eventAggregator,
			ISlotSharedDataStorage responseStorage)
		{
			_spinResponseProvider = spinResponseProvider;
			_nextRouteProvider = requestRouteService;
			_maasApi = maasApi;
			_eventAggregator = eventAggregator;
			_responseStorage = responseStorage;
		}

		public async Task<GameSelected> GetDataAsync(int selection, CancellationToken token)
		{
			// Any route other than these three yields null, so the caller receives no selection.
			switch (_nextRouteProvider.NextRoute)
			{
				case "freeSpinWilds":
				case "freeSpinPrize":
					return await FreeSpinAsync(selection, token);
				case "multiplierBonus/play":
					return await MultiplierBonusAsync(selection, token);
				default:
					return null;
			}
		}

		private async Task<GameSelected> MultiplierBonusAsync(int selection, CancellationToken token)
		{
			VellaTixMultiplierBonusPlayResponse scatterResponse;

			try
			{
				// A fresh GUID is sent as the request id on every call.
				scatterResponse = await _maasApi.MultiplierBonusPlayAsync(Guid.NewGuid().ToString());
			}
			catch (AppException)
			{
				// Only AppException is caught; the slot is cancelled and null is returned in place
				// of a selection.
				_eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
				return null;
			}
			
			// The token is checked only after the API call returns, because the call itself takes
			// no token.
			token.ThrowIfCancellationRequested();
			// The lambda below captures and increments this counter, giving ids 0, 1, 2 in list
			// order.
			var id = 0;

			var multipliers = scatterResponse.MultiplierBonusInfo.Multipliers;
			var currentMultiplyer = scatterResponse.MultiplierBonusInfo.WinMultiplier;
			// Builds one entry per multiplier, and every entry gets the same total free-spin
			// count.
			var ints = scatterResponse
				.MultiplierBonusInfo
				.Multipliers
				.Select(m => new ScatterInfo { Id = id++, FreeSpinCount = scatterResponse.FreeSpins.TotalFreeSpinAmount })
				.ToList();

			// Removes the first matching value from the list held by the response itself, leaving
			// only the multipliers that were not won.
			multipliers.Remove(currentMultiplyer);
			
			// The selection indexes the list directly, so a value outside 0..count-1 throws
			// ArgumentOutOfRangeException.
			ints[selection].FreeSpinsMultiplier = currentMultiplyer;
			
			// Fills the unpicked entries in list order from the remaining multipliers. For
			// example, with multipliers [2,3,5], a win of 3 and selection 0, entry 0 gets 3, entry
			// 1 gets 2 and entry 2 gets 5.
			foreach (var scatterInfo in ints)
			{
				if (scatterInfo.FreeSpinsMultiplier == 0)
				{
					var info = multipliers.First();
					multipliers.Remove(info);
					scatterInfo.FreeSpinsMultiplier = info;
				}
			}

			var gameSelected = new GameSelected(ints, selection)
			{
				Type = FeaturedType.FreeSpin
			};
			
			// TotalWin carries the free-spin count on this path, not a money amount.
			gameSelected.TotalWin = gameSelected.SelectedInfo.FreeSpinCount;

			var newFreeSpins = gameSelected.SelectedInfo.FreeSpinCount;
			// Mutates the shared current response, setting the current count, total count and
			// FreeSpins.Count to the same value and marking the free spins as beginning.
			var response = _spinResponseProvider.Current;
			response.CurrentFreeSpins = newFreeSpins;
			response.TotalFreeSpins = newFreeSpins;
			response.FreeSpins.Count = newFreeSpins;
			response.FreeSpins.IsBegin = true;
			
			// Queues the route from the API response so the next request follows it.
			_nextRouteProvider.PushNext(scatterResponse.Route.Next);
			
			return gameSelected;
		}
		
		private Task<GameSelected> FreeSpinAsync(int selection, CancellationToken token)
		{
			// This route requires a response stored earlier under this key.
			var playResponse = _responseStorage.Get<VellaTixFreeSpinWheelPlayResponse>("FreeSpinWheelPlay");

			token.ThrowIfCancellationRequested();

			// Builds a single entry with Id 1 and multiplier 1; unlike the multiplier path, no
			// route is pushed here.
			var gameSelected = new GameSelected(
				new List<ScatterInfo>
				{
					new ScatterInfo
					{
						Id = 1, 
						FreeSpinCount = playResponse.FreeSpins.TotalFreeSpinAmount,
						FreeSpinsMultiplier = 1
					}
				},
				selection)
			{
				Type = FeaturedType.FreeSpin
			};
			
			gameSelected.TotalWin = gameSelected.SelectedInfo.FreeSpinCount;

			var newFreeSpins = gameSelected.SelectedInfo.FreeSpinCount;
			var response = _spinResponseProvider.Current;
			response.CurrentFreeSpins = newFreeSpins;
			response.TotalFreeSpins = newFreeSpins;
			response.FreeSpins.Count = newFreeSpins;
			response.FreeSpins.IsBegin = true;

			// The work is synchronous, so the result is wrapped in a completed task.
			return Task.FromResult(gameSelected);
		}
	}
}
