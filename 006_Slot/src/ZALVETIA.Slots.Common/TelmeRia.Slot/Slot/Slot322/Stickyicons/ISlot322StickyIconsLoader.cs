/*
 * Loads sticky icon controls for a list of icon draw indices. The caller picks T, which must be
 * Slot322StickyIconUiControl or a type derived from it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule.Ui;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule
{
    public interface ISlot322StickyIconsLoader
    {
        Task<List<T>> LoadStickyIconsAsync<T>(IList<int> iconDrawIndexList, CancellationToken token)
            where T : Slot322StickyIconUiControl;
    }
}
