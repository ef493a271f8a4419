/*
 * Outcomes of the payment page's are-you-sure prompt; None is zero, so it is the default value.
 */
namespace ZALVETIA.Common.Model.BoostMode
{
    public enum PaymentPageAreYouSureType
    {
        None,
        SwitchToBoostedState,
        ContinueBuyCoins,
        NotDoAnything,
        NotDoAnythingBecauseOfToogleOn,
    }
}
