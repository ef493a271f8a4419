/*
 * Choices a rate-us popup can return: later, rate now, or no.
 */
namespace ZALVETIA.Common.UserInterface.Popups.RateUsPopups
{
    public enum RateUsPopupResult
    {
        Later,
        RateNow,
        No
    }
}
