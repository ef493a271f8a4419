/*
 * Data holder for a legions general bonus: bonus and type ids, run id, user place, legion rank and
 * SKU units.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.Lobby.Model
{
    public class LegionsGeneralBonusDto
    {
        public int BonusId { get; set; }
        public int BonusTypeId { get; set; }
        public string RunId { get; set; }
        public int UserPlace { get; set; }
        public int LegionRank { get; set; }
        public IEnumerable<SkuUnit> SkuUnits { get; set; }
    }
}
