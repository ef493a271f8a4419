/*
 * Results of the be-social popup: cancel, connect to Facebook, or why.
 */
namespace ZALVETIA.Common.UserInterface.Popups
{
    public enum BeSocialPopupResult
    {
        Cancel,
        ConnectToFacebook,
        Why
    }
}
