/*
 * Takes a list of Slot366 icon indexes and returns their wild replacements as a list.
 */
using System.Collections.Generic;

using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot366.Features.Wilds
{
    public interface ISlot366WildsReplacementsProvider
    {
        IList<IconIndex> GetReplacements(
            IList<IconIndex> icons
        );
    }
}
