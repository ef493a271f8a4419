/*
 * Blue member of the mechanic data filter set. It matches Blue, and its Filter leaves the reward
 * dictionary unchanged, so blue data passes through as is.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Filters
{
    public class Slot384BlueGameMechanicDataFilter : ISlot384GameMechanicDataFilter
    {
        public Slot384BowlColor Color { get; } = Slot384BowlColor.Blue;
        
        public void Filter(Dictionary<int, Slot384GridPositionRewardDto> data)
        {
        }
    }
}
