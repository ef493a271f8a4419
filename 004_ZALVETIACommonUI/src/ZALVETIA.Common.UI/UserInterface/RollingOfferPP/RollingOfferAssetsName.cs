/*
 * Keys for rolling-offer assets and settings, each tied to a string by the Value attribute: layout
 * type, disclaimer text, timer timestamp, and four each of after-purchase backgrounds,
 * before-purchase backgrounds and coins pictures.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public enum RollingOfferAssetsName
    {
         [Value("layoutType")]
        LayoutType,

        [Value("disclaimerText")]
        DisclaimerText,


        [Value("timerTimestamp")]
        TimerTimestamp,


        /// <summary>
        /// The strings of the numbered backgrounds use two-digit suffixes after an underscore
        /// (backgroundAfterPurchase_01), while the member names use one digit. The coins strings
        /// have no underscore (coinsPicture1). Any lookup by string sees these exact spellings, not
        /// the member names.
        /// </summary>
        [Value("backgroundAfterPurchase_01")]
        BackgroundAfterPurchase1,

        [Value("backgroundAfterPurchase_02")]
        BackgroundAfterPurchase2,

        [Value("backgroundAfterPurchase_03")]
        BackgroundAfterPurchase3,

        [Value("backgroundAfterPurchase_04")]
        BackgroundAfterPurchase4,


        [Value("backgroundBeforePurchase_01")]
        BackgroundBeforePurchase1,

        [Value("backgroundBeforePurchase_02")]
        BackgroundBeforePurchase2,

        [Value("backgroundBeforePurchase_03")]
        BackgroundBeforePurchase3,

        [Value("backgroundBeforePurchase_04")]
        BackgroundBeforePurchase4,

        [Value("coinsPicture1")]
        CoinsPicture1,

        [Value("coinsPicture2")]
        CoinsPicture2,

        [Value("coinsPicture3")]
        CoinsPicture3,

        [Value("coinsPicture4")]
        CoinsPicture4
    }
}
