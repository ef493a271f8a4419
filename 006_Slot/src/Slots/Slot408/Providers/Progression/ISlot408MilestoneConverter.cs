/*
 * Maps string-keyed milestone models into another string-keyed dictionary of the same Slot390
 * type, whereas the Slot390 converter keys its result by BowlColors.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot408.Providers.Progression
{
    public interface ISlot408MilestoneConverter
    {
        Dictionary<string, Slot390MilestoneBowlProgressionModel> Convert(
            Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones);
    }
}
