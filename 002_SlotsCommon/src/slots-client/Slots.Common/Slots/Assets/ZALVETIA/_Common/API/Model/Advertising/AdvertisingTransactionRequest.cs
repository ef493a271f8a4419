/*
 * Request body for an advertising transaction, filled in by its constructor with placement,
 * transaction key, ad manager name and a respin flag.
 */
namespace Slots.Common.API.Model.Advertising
{
	public class AdvertisingTransactionRequest
	{
		public string placementName { get; set; }
		public string tranKey { get; set; }
		public string adManager { get; set; }
        public bool respin { get; set; }

		/// <summary>
		/// respin is optional and defaults to false, so callers that pass only three arguments send
		/// a non-respin transaction.
		/// </summary>
		public AdvertisingTransactionRequest(
			string placementName,
			string tranKey,
			string adManager,
            bool respin = false)
		{
			this.placementName = placementName;
			this.tranKey = tranKey;
			this.adManager = adManager;
            this.respin = respin;
		}
	}
}
