/*
 * None is set to 0 on purpose, so Regular is 1 and Subscription is 2.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass
{
    public enum PrimePassPaymentOption
    {
        None = 0,
        Regular,
        Subscription
    }
}
