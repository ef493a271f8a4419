/*
 * Numbers jump from 1 to 4, so casting 2 or 3 gives unnamed values; RegularLegacy, as 0, is the
 * default.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2
{
    public enum PersonalOfferType
    {
        RegularLegacy = 0,
        Regular = 1,
        Upgrade = 4,
        NewStore = 5,
    }
}
