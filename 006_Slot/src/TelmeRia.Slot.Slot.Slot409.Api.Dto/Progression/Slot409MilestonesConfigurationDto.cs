/*
 * Milestone configuration listing the bowl's id and threshold entries.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409MilestonesConfigurationDto
    {
        public IList<Slot409BowlConfigurationDto> Bowl { get; set; }
    }
}
