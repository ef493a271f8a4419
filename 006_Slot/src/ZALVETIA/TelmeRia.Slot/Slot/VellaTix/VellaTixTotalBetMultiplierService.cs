/*
 * Builds the total-bet multiplier model for VellaTix. It uses the latest spin model when one
 * exists and falls back to the start-game model otherwise. Both paths ask
 * IVellaTixResponseConverter for a multiplier keyed by a route and by progress values.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;

namespace TelmeRia.Slot.Slot.VellaTix
{
	public class VellaTixTotalBetMultiplierService : ITotalBetMultiplierService
	{
		private readonly IResponseProvider<ZentebexStartGameModel> _startProvider;
		private readonly IResponseProvider<VellaTixSpinModel> _spinProvider;
		private readonly IVellaTixResponseConverter _responseConverter;
		private readonly IRequestRouteService _routeService;

		public VellaTixTotalBetMultiplierService(
			IResponseProvider<ZentebexStartGameModel> startProvider,
			IResponseProvider<VellaTixSpinModel> spinProvider,
			IVellaTixResponseConverter responseConverter,
			IRequestRouteService routeService)
		{
			_startProvider = startProvider;
			_spinProvider = spinProvider;
			_responseConverter = responseConverter;
			_routeService = routeService;
		}

		public TotalBetMultiplierModel GetMultiplier()
		{
			// The spin path still takes progress state from the start model, so the start model
			// must be present even after spins.
			return _spinProvider.Current != null
				? GetFromSpin(_spinProvider.Current, _startProvider.Current.ProgressState)
				: GetFromStart(_startProvider.Current);
		}

		public TotalBetMultiplierModel GetPreviousMultiplier()
		{
			// With no previous spin, the result is Empty rather than a value taken from the start
			// model.
			return _spinProvider.Previous != null
				? GetFromSpin(_spinProvider.Previous, _startProvider.Current.ProgressState)
				: TotalBetMultiplierModel.Empty;
		}

		private TotalBetMultiplierModel GetFromStart(ZentebexStartGameModel startModel)
		{
			// Progress values come from each item's Current field; a duplicate key would make
			// ToDictionary throw.
			var multiplierValue = _responseConverter.GetMultiplier(_routeService.NextRoute,
				startModel.ProgressState.Items.ToDictionary(i => i.Key, i => Convert.ToInt32(i.Value.Current)),
				startModel.PreviousResponse.MultiplierInfoValue);

			return new TotalBetMultiplierModel(startModel.LastBet, multiplierValue);
		}
		
		private TotalBetMultiplierModel GetFromSpin(VellaTixSpinModel spinModel,
			Shared.Maas.Model.Progress.MaasProgressStateModel progressStateModel)
		{
			// The total-bet value depends on the prize multiplier, the average and current bet,
			// and whether super-bonus progress completed during this spin.
			var tbMultiplierValue = _responseConverter.GetTotalBetFeatureValueSpin(
				spinModel.PrizeMultiplier,
				spinModel.AverageBet,
				spinModel.Bet,
				_responseConverter.IsSuperBonusProgressCompletedSpin(
					spinModel.ProgressUpdate, 
					progressStateModel));

			string route;

			// During free spins the route depends on the remaining count: with spins left the next
			// route is used, and at zero the current route is used.
			if (spinModel.IsAnyFreeSpins)
			{
				route = spinModel.CurrentFreeSpinCount > 0
					? _routeService.NextRoute
					: _routeService.CurrentRoute;
			}
			else
			{
				route = _routeService.NextRoute;
			}

			// The spin path uses each item's Total field, unlike the Current field used by the
			// start path.
			var multiplierValue = _responseConverter.GetMultiplier(route,
				spinModel.ProgressUpdate.Items.ToDictionary(i => i.Key, i => Convert.ToInt32(i.Value.Total)),
				spinModel.FreeSpinMultiplier);

			return new TotalBetMultiplierModel(tbMultiplierValue, multiplierValue);
		}
	}
}
