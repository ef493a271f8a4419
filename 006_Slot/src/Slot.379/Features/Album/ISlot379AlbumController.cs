/*
 * Shows the album popup asynchronously, and the popup can be cancelled through the given token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album
{
    public interface ISlot379AlbumController
    {
        public Task ShowAlbumPopupAsync(CancellationToken token);
    }
}
