/*
 * One board item: its position, an XBlastGameItemType value, and the rewards it carries as a list
 * of benefit infos.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.XBlast;

namespace Slots.Common.API.Model.BlastBoard
{
    public class ItemInfoResponse
    {
        public int Position { get; set; }
        public XBlastGameItemType Type { get; set; }
        public IList<BenefitInfo> Rewards { get; set; }
    }
}
