/*
 * Choices from the boost are-you-sure prompt; None is zero and the default.
 */
namespace ZALVETIA.Common.Model.BoostMode.AreYouSure
{
    public enum BoostAreYouSureType
    {
        None,
        ToBoostedState,
        ToBoostedStateThroughBoostMe,
        Continue,
        NotDoAnything
    }
}
