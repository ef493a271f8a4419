/*
 * Turns string-keyed milestone progression into entries keyed by the three BowlColors values. It
 * also picks the re-spin row milestone out of the same string-keyed source.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Progression;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public interface ISlot390MilestoneConverter
    {
        Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> Convert(
            Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones);

        /// <summary>
        /// Takes the original string-keyed dictionary, not the BowlColors-keyed result of Convert.
        /// </summary>
        Slot390MilestoneBowlProgressionModel GetRespinRowMilestone(
            Dictionary<string, Slot390MilestoneBowlProgressionModel> sourceMilestones);
    }
}
