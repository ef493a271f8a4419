/*
 * Declares three views over scat icon data: new, extra and all scat icons, each as a sequence of
 * DTOs.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;

public interface ISlot336ScatDataProvider
{
    IEnumerable<Slot336ScatIconDto> GetNewScatIcons();
    IEnumerable<Slot336ScatIconDto> GetExtraScatIcons();
    IEnumerable<Slot336ScatIconDto> GetAllScatIcons();
}
