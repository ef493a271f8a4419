/*
 * Publishes power play progress from raw responses that carry both power spin info and SKU data.
 * Each such response sends the current liquid percent and the bets, and a finished event follows
 * when the SKU response reports the power spin as finished.
 */
using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Shared.Maas.Events;
using TelmeRia.Shared.Maas.Features.PowerPlaySku;
using Slots.Common;

namespace TelmeRia.Shared.Maas.Response.Processing.Features
{
	public class PowerPlayAsSkuDataResponseProcessor : IFeatureDataResponseProcessor
	{
		private readonly IEventAggregator _eventAggregator;

		public PowerPlayAsSkuDataResponseProcessor(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public void ProcessData(string currentRoute, object response)
		{
			if (!(response is IPowerPlayInfoContainableResponse powerPlayInfoContainer) ||
			    powerPlayInfoContainer.PowerSpin == null)
			{
				return;
			}
			
			if (!(response is IPowerPlaySkuDataResponse skuResponse))
			{
				return;
			}

			// The tasks returned by SendMessageAsync are not awaited here.
			_eventAggregator.SendMessageAsync(
				new PowerPlayNextRewardEvent(powerPlayInfoContainer.PowerSpin.CurrentLiquidPercent));
			_eventAggregator.SendMessageAsync(new MaasPowerPlayUpdateBetsEvent(powerPlayInfoContainer.PowerSpin.Bets));
			if (skuResponse.IsFinished(powerPlayInfoContainer.PowerSpin))
			{
				// isBaseGame is true unless the next route is exactly "freeSpin"; a missing Route
				// or Next counts as the base game.
				var isBaseGame = (powerPlayInfoContainer?.Route?.Next ?? string.Empty) != "freeSpin";

				_eventAggregator.SendMessageAsync(new PowerPlayFinishedEvent(isBaseGame));
			}
		}
	}
}
