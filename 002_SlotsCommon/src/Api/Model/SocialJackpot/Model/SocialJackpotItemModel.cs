/*
 * Immutable view of one social jackpot: a parsed type, an instance id, prize pools and machine
 * ids. The constructor stores the lists as given; SocialJackpotModel and SocialJackpotWinModel
 * build them from server responses, passing pools sorted by JackpotIndex and ConfigGroupIds as the
 * machine ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SocialJackpot.Model
{
    public class SocialJackpotItemModel
    {
        public SocialJackpotType JackpotType { get; }
        public string JackpotInstanceId { get; }
        public IReadOnlyList<SocialJackpotPrizePoolModel> PrizePools { get; }
        public IReadOnlyList<int> MachineIds { get; }

        public SocialJackpotItemModel(
            SocialJackpotType jackpotType,
            string jackpotInstanceId,
            IReadOnlyList<SocialJackpotPrizePoolModel> prizePools,
            IReadOnlyList<int> machineIds)
        {
            JackpotType = jackpotType;
            JackpotInstanceId = jackpotInstanceId;
            PrizePools = prizePools;
            MachineIds = machineIds;
        }
    }
}
