/*
 * One colour bucket's collected icons, held as two lists, NewIcons and AllIcons, of the same item
 * type.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    [UsedImplicitly]
    public class Slot336FreeSpinCollectionItemCollection
    {
        public IList<Slot336FreeSpinCollectionItem> NewIcons { get; set; }
        public IList<Slot336FreeSpinCollectionItem> AllIcons { get; set; }
    }
}
