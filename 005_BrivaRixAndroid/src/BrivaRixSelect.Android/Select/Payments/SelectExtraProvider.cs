/*
 * Holds the most recent session token and adds it to each Pras buy extras bundle under the
 * APP_USER_TOKEN key.
 */
using Android.OS;
using ZALVETIA.Android.Select.Payments;

namespace BrivaRix.Android.Select.Payments
{
	public class SelectExtraProvider : InAppPurchases.Pras.IPrasExtraProvider, ISelectAccessTokenRepository
	{
		public string AccessToken { get; private set; }
		public void SetAccessToken(string token)
		{
			AccessToken = token;
		}

		public Bundle GetBuyExtrasBundle(string productName)
		{
				var bundle = new Bundle();
			// A null or empty token yields an empty bundle.
			if (!string.IsNullOrEmpty(AccessToken))
			{
				bundle.PutString("APP_USER_TOKEN", AccessToken);
			}

			return bundle;
        }
    }
}
