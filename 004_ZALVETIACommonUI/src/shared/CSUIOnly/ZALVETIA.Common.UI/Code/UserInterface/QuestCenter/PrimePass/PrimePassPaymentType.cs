/*
 * Monthly, which is 0 and the default, or Weekly payment period.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass
{
    public enum PrimePassPaymentType
    {
        Monthly,
        Weekly
    }
}
