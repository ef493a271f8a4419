/*
 * Results of the logout popup: cancel or log out.
 */
namespace ZALVETIA.Common.UserInterface.Popups
{
    public enum LogoutPopupResult
    {
        Cancel,
        Logout
    }
}
