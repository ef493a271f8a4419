/*
 * Dispatches reward-data filtering by bowl color. Every registered filter whose Color equals the
 * requested color mutates the same dictionary in place, in list order.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Filters
{
    public class Slot384GameMechanicsDataFilterProcessor : ISlot384GameMechanicDataFilterProcessor
    {
        private readonly IList<ISlot384GameMechanicDataFilter> _filters;

        public Slot384GameMechanicsDataFilterProcessor(IList<ISlot384GameMechanicDataFilter> filters)
        {
            _filters = filters;
        }
        
        public void Process(Slot384BowlColor color, Dictionary<int, Slot384GridPositionRewardDto> data)
        {
            foreach (var filter in _filters)
            {
                // Several filters may share a color, and each one runs, so later filters see
                // earlier changes. A color with no filter leaves the data untouched.
                if (color == filter.Color)
                {
                    filter.Filter(data);
                }
            }
        }
    }
}
