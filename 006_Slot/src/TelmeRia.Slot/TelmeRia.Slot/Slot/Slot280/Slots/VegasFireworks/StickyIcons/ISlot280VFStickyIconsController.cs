/*
 * Lists sticky icon operations: sticking icons, preparing and showing fireworks, explosions, the
 * win and unsticking. Five of the seven calls are asynchronous and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal interface ISlot280VFStickyIconsController
    {
        Task StickIconsAsync(CancellationToken token);
        Task StickNewIconsAsync(CancellationToken token);
        Task PrepareFireworksAsync(CancellationToken token);
        void ShowFireworks();
        Task ShowExplosionsAsync(CancellationToken token);
        Task WinAsync(CancellationToken token);
        void UnstickIcons();
    }
}
