/*
 * Returns an EndFreeSpinsPopupDto synchronously, with no arguments.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Data.End
{
    public interface IEndFreeSpinsPopupDataProvider
    {
        EndFreeSpinsPopupDto GetPopupData();
    }
}
