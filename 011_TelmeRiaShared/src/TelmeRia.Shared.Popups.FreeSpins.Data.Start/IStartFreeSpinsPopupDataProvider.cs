/*
 * Returns a StartFreeSpinsPopupDto synchronously, with no arguments.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Data.Start
{
    public interface IStartFreeSpinsPopupDataProvider
    {
        StartFreeSpinsPopupDto GetPopupData();
    }
}
