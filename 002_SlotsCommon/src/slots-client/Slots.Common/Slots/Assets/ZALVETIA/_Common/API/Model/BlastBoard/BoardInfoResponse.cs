/*
 * One blast board: its id, cycle id and the final rewards as benefit infos.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.BlastBoard
{
    public class BoardInfoResponse
    {
        public int Id { get; set; }
        public int CycleId { get; set; }
        public IList<BenefitInfo> FinalRewards { get; set; }
    }
}
