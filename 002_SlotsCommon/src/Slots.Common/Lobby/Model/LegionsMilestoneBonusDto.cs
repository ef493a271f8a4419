/*
 * Data holder for a legions milestone bonus: run id, milestone target, bonus and type ids, user
 * place and SKU units.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.Lobby.Model
{
    public class LegionsMilestoneBonusDto
    {
        public string RunId { get; set; }
        public long MilestoneTarget { get; set; }
        
        public int BonusId { get; set; }
        public int BonusTypeId { get; set; }
        public int UserPlace { get; set; }
        
        public IEnumerable<SkuUnit> SkuUnits { get; set; }
    }
}
