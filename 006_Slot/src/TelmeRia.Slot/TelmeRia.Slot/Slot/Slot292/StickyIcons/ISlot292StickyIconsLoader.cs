/*
 * Loads sticky icon controls asynchronously as any Slot292StickyIconUiControl subtype. Regular
 * icons load from integer draw indexes and additional icons from IconIndex values. Both calls
 * return a list and accept cancellation.
 */
using TelmeRia.Core.BaseGame;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.StickyIcons
{
    public interface ISlot292StickyIconsLoader
    {
        Task<List<T>> LoadStickyIconsAsync<T>(
            IList<int> iconDrawIndexList,
            CancellationToken token)
            where T : Slot292StickyIconUiControl;

        Task<List<T>> LoadAdditionalStickyIconsAsync<T>(
            IList<IconIndex> iconDrawIndexList,
            CancellationToken token)
            where T : Slot292StickyIconUiControl;
    }
}
