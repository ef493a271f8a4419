/*
 * Shows a popup through one cancellable asynchronous call with no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Book
{
    public interface IBookController
    {
        Task ShowBookPopupAsync(CancellationToken token);
    }
}
