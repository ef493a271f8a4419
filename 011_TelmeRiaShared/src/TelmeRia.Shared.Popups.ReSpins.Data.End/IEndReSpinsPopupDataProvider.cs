/*
 * Returns an EndReSpinPopupDto synchronously, with no arguments.
 */
namespace TelmeRia.Shared.Popups.ReSpins.Data.End
{
    public interface IEndReSpinsPopupDataProvider
    {
        EndReSpinPopupDto GetPopupData();
    }
}
