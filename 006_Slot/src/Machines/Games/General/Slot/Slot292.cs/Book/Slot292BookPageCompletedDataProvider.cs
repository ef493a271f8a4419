/*
 * Never reports a book page as completed or needing its popup, whatever the free spins count.
 */
using TelmeRia.Shared.Slot.Book;

namespace TelmeRia.Slot.Slot.Slot292.Book
{
    public class Slot292BookPageCompletedDataProvider : IBookPageCompletedDataProvider
    {
        public bool IsPageCompleted(int freeSpinsCount)
        {
            return false;
        }
        
        public bool IsPageCompletedPopupNeeded(int freeSpinsCount)
        {
            return false;
        }
    }
}
