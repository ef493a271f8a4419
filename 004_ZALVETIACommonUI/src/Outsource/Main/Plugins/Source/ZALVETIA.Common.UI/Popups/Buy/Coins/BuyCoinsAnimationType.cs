/*
 * Names the animation variants a buy-coins popup can play, None included.
 */
namespace ZALVETIA.Common.UserInterface.Popups.Buy.Coins
{
    public enum BuyCoinsAnimationType
    {
        None,
        Coin,
        CoinPrice,
        CoinPriceX
    }
}
