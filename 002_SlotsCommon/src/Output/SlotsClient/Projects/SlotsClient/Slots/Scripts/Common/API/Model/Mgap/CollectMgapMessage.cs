/*
 * Reports a collect outcome: transaction id, collected flag, a win reward index and the reward
 * list.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Mgap
{
    public class CollectMgapMessage
    {
        public long TransactionId { get; set; }

        public bool Collected { get; set; }

        public int WinRewardIndex { get; set; }

        public List<MgapReward> Rewards { get; set; }
    }
}
