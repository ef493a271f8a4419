/*
 * Returns a JackpotPopupDto synchronously, with no arguments.
 */
namespace TelmeRia.Shared.Popups.Jackpot.Data
{
    public interface IJackpotPopupDataProvider
    {
        JackpotPopupDto GetPopupData();
    }
}
