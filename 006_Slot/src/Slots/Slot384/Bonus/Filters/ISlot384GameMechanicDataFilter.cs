/*
 * A filter bound to one bowl color. Filter returns void, so its effect can show only through the
 * int-keyed dictionary passed in or through other state.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Filters
{
	public interface ISlot384GameMechanicDataFilter
	{
		Slot384BowlColor Color { get; }
		void Filter(Dictionary<int, Slot384GridPositionRewardDto> data);
	}
}
