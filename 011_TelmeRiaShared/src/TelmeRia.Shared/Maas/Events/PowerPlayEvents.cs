using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Events
{
    public class MaasPowerPlayInitBetsEvent
    {
        public List<long> Bets { get; }
        public MaasPowerPlayInitBetsEvent(List<long> bets) { Bets = bets; }
    }

    public class MaasPowerPlayUpdateBetsEvent
    {
        public List<long> Bets { get; }
        public MaasPowerPlayUpdateBetsEvent(List<long> bets) { Bets = bets; }
    }

    public class PowerPlayFinishedEvent
    {
        public bool IsBaseGame { get; }
        public PowerPlayFinishedEvent(bool isBaseGame) { IsBaseGame = isBaseGame; }
    }

    public class PowerPlayNextRewardEvent
    {
        public double CurrentLiquidPercent { get; }
        public PowerPlayNextRewardEvent(double currentLiquidPercent) { CurrentLiquidPercent = currentLiquidPercent; }
    }
}
