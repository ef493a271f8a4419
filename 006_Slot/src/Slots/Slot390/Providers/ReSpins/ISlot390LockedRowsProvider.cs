/*
 * Builds locked-row models from string-keyed milestone configuration lists and the re-spin row
 * milestone. It also tests whether a grid Point lies under a locked zone.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public interface ISlot390LockedRowsProvider
    {
        List<Slot390LockedRowsModel> GetLockedRows(
            Dictionary<string, List<Slot390MilestoneConfig>> milestonesConfiguration,
            Slot390MilestoneBowlProgressionModel respinRowMileStone);

        /// <summary>
        /// A synchronous check on a single Point, separate from building the models.
        /// </summary>
        bool IsIconUnderLockedZone(Point icon);
    }
}
