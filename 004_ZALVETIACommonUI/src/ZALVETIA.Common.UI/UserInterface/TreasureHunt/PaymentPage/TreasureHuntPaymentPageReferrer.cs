/*
 * Where the payment page was opened from. ProgressPanelInMachine is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.TreasureHunt.PaymentPage
{
    public enum TreasureHuntPaymentPageReferrer
    {
        ProgressPanelInMachine,
        Board,
        OutOfWheelsPopup,
        Trigger
    }
}
