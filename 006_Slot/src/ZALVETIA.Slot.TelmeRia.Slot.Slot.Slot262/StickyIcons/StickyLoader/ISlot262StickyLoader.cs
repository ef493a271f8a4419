/*
 * Asynchronously loads sticky controls of a Slot262StickyIconUiControl subtype for a list of icon
 * indices, and returns them as Slot262StickedIcon entries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.StickyLoader
{
    internal interface ISlot262StickyLoader
    {
        Task<List<Slot262StickedIcon>> LoadStickyObjectsAsync<T>(IList<IconIndex> icons)
            where T : Slot262StickyIconUiControl;
    }
}
