/*
 * A movable, disposable sticky icon that shows a long value and plays a win animation, both
 * asynchronously. It also carries a settable icon id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky
{
    public interface ISlot390StickyIcon: IMovableIcon, IDisposable
    {
        Task ShowAsync(long value, CancellationToken token);
        int IconId { get; set; }
        Task PlayWinAnimAsync(CancellationToken token);
    }
}
