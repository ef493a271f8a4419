/*
 * Takes a bowl color together with the same int-keyed reward data that
 * ISlot384GameMechanicDataFilter.Filter receives, and returns nothing.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Filters
{
	public interface ISlot384GameMechanicDataFilterProcessor
	{
		void Process
		(
			Slot384BowlColor color,
			Dictionary<int, Slot384GridPositionRewardDto> data
		);
	}
}
