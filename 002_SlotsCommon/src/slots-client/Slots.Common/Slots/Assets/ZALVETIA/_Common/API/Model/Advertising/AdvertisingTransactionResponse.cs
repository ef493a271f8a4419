/*
 * Response carrying only the count of available views as an int.
 */
namespace Slots.Common.API.Model.Advertising
{
	public class AdvertisingTransactionResponse
	{
		public int AvailableViewsCount { get; set; }
	}
}
