/*
 * Fetches a BookItem asynchronously and exposes an int gems count synchronously.
 */
using Slots.Common.API.Model.Machine;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Book
{
    public interface IBookDataProvider
    {
        int GemsCount { get; }
        
        Task<BookItem> GetBookDataAsync();
    }
}
