/*
 * Results of the why popup: close or connect to social.
 */
namespace ZALVETIA.Common.UserInterface.Popups
{
    public enum WhyPopupResult
    {
        Close,
        ConnectToSocial
    }
}
