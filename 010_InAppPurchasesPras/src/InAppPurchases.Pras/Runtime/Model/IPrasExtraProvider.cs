/*
 * Supplies an Android Bundle of extra buy parameters for each product name.
 */
using Android.OS;

namespace InAppPurchases.Pras
{
    public interface IPrasExtraProvider
    {
        Bundle GetBuyExtrasBundle(string productName);
    }
}
