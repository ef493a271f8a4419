/*
 * Enum of three background or picture slots, each tied to a string key by Monosyne's Value
 * attribute.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public enum BackgroundType
    {
        [Value("BackgroundBeforePurchase")]
        Before,

        [Value("BackgroundAfterPurchase")]
        After,

        [Value("CoinsPicture")]
        Coins
    }
}
