/*
 * Declares a disposable store of slot 348 sticky re-spin icons keyed by board Point: adding by id
 * and Point, setting all sticky icons, lookup, an existence check, and removal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;

public interface ISlot348ReSpinStickyController : IDisposable
{
    Task AddIconAsync(int iconId, Point position, CancellationToken token);
    Task SetStickyIconsAsync(CancellationToken token);
    ISlot348ReSpinIcon GetIcon(Point position);
    bool IsExists(Point position);
    void RemoveIcon(Point position);
}
