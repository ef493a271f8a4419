/*
 * Loads the start-game response and returns its book feature, or null when there is no response.
 * On the way, it stores the first ADDITIONAL_ITEMS feature value as GemsCount, which falls back to
 * 0 when the response or the value is missing. GemsCount is set before the method returns, so
 * callers can read it after awaiting.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.SlotMarket;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Slot.Book;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
	public class Slot270BookDataProvider : IBookDataProvider
	{
		private const string GemsCountFeatureName = "ADDITIONAL_ITEMS";
		private readonly ISlotMarketRequestHelper _marketRequestHelper;

		public int GemsCount { get; private set; }

		public Slot270BookDataProvider(ISlotMarketRequestHelper marketRequestHelper)
		{
			_marketRequestHelper = marketRequestHelper;
		}

		public async Task<BookItem> GetBookDataAsync()
		{
			var response = await _marketRequestHelper.GetStartGameResponseAsync();

			GemsCount = response?.SpinResponse.GetFeatureValues<int>(GemsCountFeatureName).FirstOrDefault() ?? 0;

			return response?.SpinResponse.GetBookFeature();
		}
	}
}
