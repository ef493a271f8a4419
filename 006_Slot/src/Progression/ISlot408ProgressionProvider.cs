/*
 * Supplies string-keyed milestone models, reusing the Slot390 bowl progression model, and the ids
 * of the awarded elements.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot408.Progression
{
    public interface ISlot408ProgressionProvider
    {
        Dictionary<string, Slot390MilestoneBowlProgressionModel> GetMilestones();
        IEnumerable<string> GetAwardedElementsIds();
    }
}
