/*
 * Holds one prize pool of a machine's social jackpot. Identity, bet range and starting amount come
 * from the pool model at construction, while the shown amount and stopped state are read live from
 * the interpolator on each access. Later server data either feeds a new target amount to the
 * interpolator or replaces the bet range and highest-pool flag. MachineId, PoolIndex and
 * StartAmount are set only in the constructor.
 */
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.Machines.SocialJackpot.Interpolator;

namespace Slots.Common.Machines.SocialJackpot.PoolInfo
{
    public class SocialJackpotPrizePoolInfo : ISocialJackpotPrizePoolInfo
    {
        public int MachineId { get; }
        public int PoolIndex { get; }
        public bool IsHighestPool { get; private set; }
        public bool IsPoolStopped => Interpolator.IsStopped;
        public double Amount => Interpolator.Value;
        public double StartAmount { get; private set; }
        public SocialJackpotBetRangeModel BetRange { get; private set; }
        public SocialJackpotPrizePoolInterpolator Interpolator { get; }

        public SocialJackpotPrizePoolInfo(int machineId, SocialJackpotPrizePoolModel pool,
            SocialJackpotPrizePoolInterpolator interpolator, bool isHighestPoolIndex)
        {
            MachineId = machineId;
            PoolIndex = pool.JackpotIndex;
            BetRange = pool.BetRange;
            StartAmount = pool.Amount;
            IsHighestPool = isHighestPoolIndex;
            Interpolator = interpolator;
        }

        public void UpdatePool(SocialJackpotPrizePoolModel pool, bool isSpeedUpdate)
        {
            // Only the amount is forwarded here. The bet range and highest-pool flag change only
            // through UpdateBetRange.
            Interpolator.UpdateNextValue(pool.Amount, isSpeedUpdate);
        }

        public void UpdateBetRange(SocialJackpotPrizePoolModel pool, bool isHighestPoolIndex)
        {
            BetRange = pool.BetRange;
            IsHighestPool = isHighestPoolIndex;
        }
    }
}
