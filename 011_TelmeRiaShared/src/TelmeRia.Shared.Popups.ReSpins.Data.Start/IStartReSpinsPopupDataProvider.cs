/*
 * Returns a StartReSpinPopupDto synchronously, with no arguments.
 */
namespace TelmeRia.Shared.Popups.ReSpins.Data.Start
{
    public interface IStartReSpinsPopupDataProvider
    {
        StartReSpinPopupDto GetPopupData();
    }
}
