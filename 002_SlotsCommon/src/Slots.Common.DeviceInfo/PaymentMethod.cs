namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Payment channels with explicit numbers. No member is 0, so default(PaymentMethod) matches
    /// none of them. Number 6 is skipped before GooglePlus = 7, values then run to 18 at
    /// MicrosoftAppStore, and Pras is 22.
    /// </summary>
    public enum PaymentMethod
    {
        Facebook = 1,
        PayPal,
        FBCreditGift,
        Offers,
        Apple,
        GooglePlus = 7,
        Android,
        Mobage,
        Odnoklassniki,
        Flurry,
        AmazonAppStore,
        Spil,
        MM,
        Votes,
        YahooGames,
        TrialPay,
        MicrosoftAppStore,
        Pras = 22
    }
}
