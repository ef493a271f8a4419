/*
 * LoyalRating is 0, so a value that was never set reads as LoyalRating, not Undefined.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups
{
    public enum LoyalRatingResult
    {
        LoyalRating,
        IgnoredRating,
        NotLoyalRating,
        Undefined
    }
}
