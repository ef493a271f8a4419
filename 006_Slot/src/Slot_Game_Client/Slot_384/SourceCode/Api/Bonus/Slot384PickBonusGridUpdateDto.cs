/*
 * Grid rewards keyed by position string, sent as a pick response's PickBonusGridUpdate.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusGridUpdateDto
    {
        public Dictionary<string, Slot384GridPositionRewardDto> UpdatedGridRewards { get; set; }
    }
}
