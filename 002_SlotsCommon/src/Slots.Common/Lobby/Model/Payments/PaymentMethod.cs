/*
 * Lists payment methods with explicit integer values from 1 to 18, so no member is 0 and a
 * default-initialized value matches none of them.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public enum PaymentMethod
    {
        Facebook = 1,
        PayPal = 2,
        FBCreditGift = 3,
        Offers = 4,
        Apple = 5,
        AppleIPad = 6,
        GooglePlus = 7,
        Android = 8,
        Mobage = 9,
        Odnoklassniki = 10,
        Flurry = 11,
        AmazonAppStore = 12,
        Spil = 13,
        MM = 14,
        Votes = 15,
        YahooGames = 16, 
        TrialPay = 17,
        WindowsPhone8 = 18
    }
}
