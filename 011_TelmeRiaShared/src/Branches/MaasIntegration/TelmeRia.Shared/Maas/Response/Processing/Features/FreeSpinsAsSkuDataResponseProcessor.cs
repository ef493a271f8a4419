/*
 * Inspects raw responses that carry SKU reward data. When the next reward is PowerPlaySpins, it
 * first publishes the power play bets. Then, unless the reward type checks filter the response
 * out, it rewrites the response's free-spin counters from the adapter service's last adapted spin
 * and publishes the finished and next rewards. The counters are edited on the response object
 * itself, so later readers of that response see the new values.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Shared.Maas.Events;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Services;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Shared.Maas.Response.Processing.Features
{
	public class FreeSpinsAsSkuDataResponseProcessor : IFeatureDataResponseProcessor
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IMaasResponseAdapterService _adapterService;

		public FreeSpinsAsSkuDataResponseProcessor(IEventAggregator eventAggregator,
			IMaasResponseAdapterService adapterService)
		{
			_eventAggregator = eventAggregator;
			_adapterService = adapterService;
		}

		public void ProcessData(string currentRoute, object response)
		{
			if (!(response is IFreeSpinsSkuDataResponse fsResponse))
			{
				return;
			}

			// With neither reward present there is nothing to report.
			if (fsResponse.NextSkuReward == null && fsResponse.FinishedSkuReward == null)
			{
				return;
			}

			// A null NextSkuReward makes this comparison false; when it matches, processing still
			// continues below after the bets are sent.
			if (fsResponse.NextSkuReward?.RewardType == MaasRewardType.PowerPlaySpins.String())
			{
				ProcessPowerPlayResponse(response);
			}

			// The early return needs both rewards to be neither FreeSpins nor an empty string, and
			// a null reward passes these inequality checks. Example: next PowerPlaySpins with
			// finished null returns here after the bets event, while next FreeSpins always
			// continues.
			if (fsResponse.NextSkuReward?.RewardType != MaasRewardType.FreeSpins.String() &&
			    fsResponse.FinishedSkuReward?.RewardType != MaasRewardType.FreeSpins.String() &&
			    fsResponse.NextSkuReward?.RewardType != string.Empty &&
			    fsResponse.FinishedSkuReward?.RewardType != string.Empty &&
			    (fsResponse.NextSkuReward?.RewardType != MaasRewardType.FreeSpins.String() ||
			     fsResponse.FinishedSkuReward?.RewardType != MaasRewardType.FreeSpins.String()))
			{
				return;
			}

			// The counters are adjusted before the event is sent.
			ProcessResponseState(response);
			_eventAggregator.SendMessage(new MaasMachineNextRewardsDataEvent(fsResponse.FinishedSkuReward,
				fsResponse.NextSkuReward));
		}

		private void ProcessPowerPlayResponse(object response)
		{
			if (response is IPowerPlayInfoContainableResponse powerPlayResponse)
			{
				_eventAggregator.SendMessage(new MaasPowerPlayInitBetsEvent(powerPlayResponse.PowerSpin.Bets));
			}
		}

		/// <summary>
		/// Every branch that is reached sets CurrentFreeSpinAmount to 0. TotalFreeSpinAmount is
		/// chosen from the finished reward, the adapted spin's ReSpinCount and its TotalFreeSpins.
		/// </summary>
		private void ProcessResponseState(object response)
		{
			var fsResponse = response as IFreeSpinsSkuDataResponse;
			// Only runs when there is a next reward; a response with only a finished reward keeps
			// its counters, though the rewards event is still sent.
			if (fsResponse.NextSkuReward == null)
			{
				return;
			}

			var adaptedSpin = _adapterService.LastAdaptedSpin;

			if (!(response is IFreeSpinInfoContainableResponse fsResponseContainer))
			{
				return;
			}

			// Example: a finished reward plus an adapted spin with ReSpinCount 2 and
			// TotalFreeSpins 10 gives current 0 and total 10.
			if (fsResponse.FinishedSkuReward != null && adaptedSpin != null && adaptedSpin.ReSpinCount > 0)
			{
				fsResponseContainer.FreeSpins.CurrentFreeSpinAmount = 0;
				fsResponseContainer.FreeSpins.TotalFreeSpinAmount = adaptedSpin.TotalFreeSpins;
			}
			else if (fsResponse.FinishedSkuReward != null)
			{
				fsResponseContainer.FreeSpins.CurrentFreeSpinAmount = 0;
				// Without an adapted spin, the response keeps its own total.
				fsResponseContainer.FreeSpins.TotalFreeSpinAmount = adaptedSpin?.TotalFreeSpins ?? fsResponseContainer.FreeSpins.TotalFreeSpinAmount;
			}
			else if (adaptedSpin != null && adaptedSpin.ReSpinCount > 0 &&
			         adaptedSpin != null && adaptedSpin.TotalFreeSpins > 0)
			{
				// No finished reward, with both re-spins and free spins positive: for example 3
				// and 8 give a total of 8.
				fsResponseContainer.FreeSpins.CurrentFreeSpinAmount = 0;
				fsResponseContainer.FreeSpins.TotalFreeSpinAmount = adaptedSpin.TotalFreeSpins;
			}
			else if (adaptedSpin != null && adaptedSpin.ReSpinCount > 0)
			{
				// Re-spins with TotalFreeSpins of 0 or less force the total to 0.
				fsResponseContainer.FreeSpins.CurrentFreeSpinAmount = 0;
				fsResponseContainer.FreeSpins.TotalFreeSpinAmount = 0;
			}
			else
			{
				// No re-spins or no adapted spin: the adapted total is used when available,
				// otherwise the response's own total is kept.
				fsResponseContainer.FreeSpins.CurrentFreeSpinAmount = 0;
				fsResponseContainer.FreeSpins.TotalFreeSpinAmount = adaptedSpin?.TotalFreeSpins ?? fsResponseContainer.FreeSpins.TotalFreeSpinAmount;
			}
		}
	}
}
