/*
 * Read-only view of one machine's social jackpot. It exposes an enabled flag, bet range validity,
 * the jackpot type and the prize pools, and raises events when bet ranges update or a jackpot is
 * won.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.PoolInfo;

namespace Slots.Common.API.Model.SocialJackpot
{
    public interface ISocialJackpotDataProvider
    {
        event Action BetRangeUpdate;
        event Action<SocialJackpotWinModel> JackpotWin;

        bool IsEnabled { get; }
        bool IsBetRangesValid { get; }
        int MachineId { get; }
        SocialJackpotType JackpotType { get; }
        IReadOnlyList<ISocialJackpotPrizePoolInfo> PrizePools { get; }
    }
}
