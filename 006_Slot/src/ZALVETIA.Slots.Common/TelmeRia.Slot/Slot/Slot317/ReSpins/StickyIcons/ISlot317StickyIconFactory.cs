/*
 * Internal factory contract: CanCreateIcon lets callers test an IconIndex before
 * CreateStickyIconAsync builds a sticky icon control under the given holder node. The token lets
 * callers cancel the creation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    /// <summary>
    /// Slot317 sticky icon cache.
    /// </summary>
    internal interface ISlot317StickyIconFactory
    {
        bool CanCreateIcon(IconIndex icon);

        Task<ISlot317StickyIconControl> CreateStickyIconAsync(IconIndex icon, ContainerNode holder,
            CancellationToken token);
    }
}
