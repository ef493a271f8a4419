/*
 * Boosts Slot367 sticky icons for one scatter prize side as an awaitable, cancellable operation.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Slot.Slot.Slot367.Features.Enums;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    public interface ISlot367StickyIconBoostFlowController
    {
        Task BoostIconsAsync(Slot367ScatPrizeSide side, CancellationToken token);
    }
}
