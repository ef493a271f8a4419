namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum BuyActionSource
    {
        //coins
        BuyCoinsFromPanel = 0,

        //common
        PersonalOfferByEvent = 7,

        BuyCoinsFromInApp = 8,

        SBR = 4,

        XpMultiplier = 6,
        
        OutOfCoins = 1,
        
        Mgap2 = 14,

        PersonalOfferByButtonClick = 38,

        /// <summary>
        /// On Always Win Machine campign spend flow
        /// </summary>
        LantavexVault = 48,
        /// <summary>
        /// In promocode section campign spend flow
        /// </summary>
        Promocode = 49,
        /// <summary>
        /// On Respin legacy bonus campign spend flow
        /// </summary>
        LegacyBonusRespin = 50,
        /// <summary>
        /// On Fill grid legacy bonus campign spend flow
        /// </summary>
        LegacyBonusFill = 51,
        /// <summary>
        /// on Hot Today Rolling Offer
        /// </summary>
        HotToday = 151,

        GenericPaymentPage = 152,
        GenericPaymentPageUpsell = 153,
        StoreCoupon = 4949
    }
}
