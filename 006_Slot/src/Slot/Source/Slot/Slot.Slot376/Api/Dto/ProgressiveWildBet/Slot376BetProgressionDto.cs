/*
 * Lists wild-reel progression state, with one Slot376BetProgressionInfo per bet.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet
{
    public class Slot376BetProgressionDto
    {
        public IList<Slot376BetProgressionInfo> WildReelsByBetInfos { get; set; }
    }
}
