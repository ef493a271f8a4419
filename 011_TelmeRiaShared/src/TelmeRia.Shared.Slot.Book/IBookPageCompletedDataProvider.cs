/*
 * Two bool checks on the same int value: whether a page is completed, and whether its popup is
 * needed.
 */
namespace TelmeRia.Shared.Slot.Book
{
    public interface IBookPageCompletedDataProvider
    {
        bool IsPageCompleted(int value);

        bool IsPageCompletedPopupNeeded(int value);
    }
}
