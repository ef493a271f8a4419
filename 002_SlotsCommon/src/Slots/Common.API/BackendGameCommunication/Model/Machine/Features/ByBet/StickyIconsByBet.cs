/*
 * Same shape as StickyIcons: a double Id and a map from positions to icon ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features.ByBet
{
    public class StickyIconsByBet
    {
        public double Id { get; set; }
        public Dictionary<int, int> PositionToIconId { get; set; }
    }
}
